/*
 * Hosts a folder tree for one named connection: the constructor installs a
 * ConnectionFolderBrowserViewModel as DataContext, SetAddInController hands it the add-in
 * controller and connection and builds the root, and item double-clicks are re-raised to
 * subscribers with the same sender and arguments.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ObdaLor.Core.Interfaces;
using ObdaLor.ResourceViewer.Models;

namespace ObdaLor.ResourceViewer
{
    public partial class ConnectionFolderBrowserView : TreeView
    {
        public event System.EventHandler<MouseButtonEventArgs> OnItemDoubleClick;

        public ConnectionFolderBrowserView()
        {
            // The view model is already the DataContext when InitializeComponent loads the XAML,
            // so bindings resolve against it from the start.
            ConnectionFolderBrowserViewModel vm = new ConnectionFolderBrowserViewModel();
            DataContext = vm;

            this.InitializeComponent();
        }

        public void SetAddInController(IAddInController addin, ConnectionItem connectionItem)
        {
            ConnectionFolderBrowserViewModel viewModel = DataContext as ConnectionFolderBrowserViewModel;

            // If DataContext has been replaced by another type, the call does nothing.
            if (viewModel != null)
            {
                viewModel.Initialize(addin, connectionItem);
                viewModel.UpdateRoot();
            }
        }

        private void OnItemMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OnItemDoubleClick?.Invoke(sender, e);
        }
    }
}
