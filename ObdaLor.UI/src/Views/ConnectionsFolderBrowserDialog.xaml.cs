/*
 * A modal dialog that lets the user pick a connection browse item from a repository tree, which is
 * set up with the add-in controller and a connection item. Each selection change copies the tree's
 * selected node into SelectedItem when that node is a ConnectionBrowseItem. Double-clicking the
 * selected node, or pressing OK, closes with DialogResult true, and Cancel sets it to false. The
 * double-click handler is attached in the constructor and detached while the window closes.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ObdaLor.Core.Interfaces;
using ObdaLor.ResourceViewer;
using ObdaLor.ResourceViewer.Models;

namespace ObdaLor.UI.Views
{
    /// <summary>
    /// Interaction logic for the connection folder browser dialog
    /// </summary>
    public partial class ConnectionsFolderBrowserDialog
    {
        /// <summary>
        /// Holds the last selected ConnectionBrowseItem. Selecting a node of another type leaves
        /// the earlier value, and it stays null if no matching node was ever selected.
        /// </summary>
        public ConnectionBrowseItem SelectedItem { get; private set; }

        public ConnectionsFolderBrowserDialog(IAddInController addInController, ConnectionItem connectionItem)
        {
            InitializeComponent();
            RepoTreeView.SetAddInController(addInController, connectionItem);
            RepoTreeView.OnItemDoubleClick += RepoTreeView_OnItemDoubleClick;
        }

        private void RepoTreeView_OnItemDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (sender is TreeViewItem item)
            {
                // Only a double-click on the node that is currently selected ends the dialog;
                // double-clicks on other nodes are ignored.
                if (item.IsSelected)
                {
                    //Continue when the User double clicks a repo node
                    DialogResult = true;
                    Close();
                }
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Detaching means the tree's event no longer references this dialog's handler after
            // the window is closed.
            RepoTreeView.OnItemDoubleClick -= RepoTreeView_OnItemDoubleClick;
        }

        private void RepoTreeView_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ConnectionBrowseItem selectedConnectionBrowseItem = RepoTreeView.SelectedItem as ConnectionBrowseItem;
            if (selectedConnectionBrowseItem != null)
            {
                SelectedItem = selectedConnectionBrowseItem;
            }
        }
        
        //Allows the dialog to be closed with the ESC key
        private void ConnectionsFolderBrowserDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes without setting DialogResult, so for a modal window ShowDialog reports
            // false, just as it does for Cancel.
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

    }

   
}
