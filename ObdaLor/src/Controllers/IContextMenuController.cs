using ObdaLor.UI.Commands;
using System;

namespace ObdaLor.Controllers
{
    /// <summary>
    /// Context menu controller interface that will need to be implemented for each MapInfo Pro menu that the app wants to intercept.
    /// </summary>
    public interface IContextMenuController : IDisposable
    {
        /// <summary>
        /// The controller the menu acts through; the implementation must set it before Execute or
        /// CanExecute are called.
        /// </summary>
        ObdaLorAddInController AddInController { get; set; }
        /// <summary>
        /// Two commands exist so one controller can serve a general context menu and a map node
        /// menu.
        /// </summary>
        RelayCommand ContextMenuRelayCommand { get; set; }
        RelayCommand MapContextMenuRelayCommand { get; set; }

        /// <summary>
        /// What to execute when they click the command.
        /// </summary>
        void Execute();

        /// <summary>
        /// Is the menu command enabled?
        /// </summary>
        /// <returns></returns>
        bool CanExecute();
    }
}
