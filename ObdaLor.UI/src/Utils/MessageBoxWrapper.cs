/*
 * Asks a yes/no question in a message box titled with the application name, positioned over the
 * window with the given handle, and returns the user's answer.
 */
using System.Windows;
using ObdaLor.Common.Utils.ThirdParty;
using ObdaLor.Common.Properties;
using ObdaLor.UI.Interfaces;

namespace ObdaLor.UI.Utils
{
    public class MessageBoxWrapper:IMessageBoxWrapper
    {
        public MessageBoxResult DisplayOverWritePrompt(string message, System.IntPtr handle)
        {
            MessageBoxHelper.PrepToCenterMessageBoxOnHandle(handle);
            return MessageBox.Show(message, Resources.ApplicationName, MessageBoxButton.YesNo, MessageBoxImage.Question);
        }
    }
}
