using System;
using System.Windows;

namespace ObdaLor.UI.Interfaces
{
    /// <summary>
    /// The questions put to the user in a message box.
    /// </summary>
    public interface IMessageBoxWrapper
    {
        MessageBoxResult DisplayOverWritePrompt(string message, IntPtr handle);
    }
}
