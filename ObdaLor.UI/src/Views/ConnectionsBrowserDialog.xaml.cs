using System.Windows;
using System.Windows.Input;
using ObdaLor.UI.DataMatch;
using ObdaLor.UI.ViewModels;

namespace ObdaLor.UI.Views
{
    /// <summary>
    /// Interaction logic for ConnectionsBrowserDialog.xaml
    /// </summary>
    public partial class ConnectionsBrowserDialog
    {
        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="matcher">The connection matcher</param>
        /// <param name="tableToBeRematched">The table to be rematched</param>
        public ConnectionsBrowserDialog(NamedTableConnectionMatcher matcher, TableConnectionDisplayModel tableToBeRematched)
        {
            // The DataContext is set before InitializeComponent, so bindings in the XAML resolve
            // against this view model as soon as they are created.
            DataContext = new ConnectionsBrowserViewModel(matcher, tableToBeRematched);

            InitializeComponent();
        }

        /// <summary>
        /// Executed when the cancel button is clicked
        /// </summary>
        /// <param name="sender">The button</param>
        /// <param name="e">The arguments</param>
        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Executed when the window is closed by key press
        /// </summary>
        /// <param name="sender">The window</param>
        /// <param name="e">The key arguments</param>
        private void ConnectionsBrowserDialog_OnKeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes without setting DialogResult, so ShowDialog returns false, the same as
            // Cancel.
            if (e.Key == Key.Escape) {
                Close();
            }
        }

        /// <summary>
        /// Executed when the OK button is clicked
        /// </summary>
        /// <param name="sender">The button</param>
        /// <param name="e">The arguments</param>
        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as ConnectionsBrowserViewModel;

            if (viewModel != null) {
                // SelectedItem is null when nothing is selected; the null is passed on as it is.
                viewModel.ExecuteOkCommand(ConnectionsList.SelectedItem as ConnectionDisplayItem);
                // DialogResult is set only when the view model is present. Setting it requires the
                // window to have been opened with ShowDialog; otherwise WPF throws
                // InvalidOperationException.
                DialogResult = true;
                Close();
            }
        }

        /// <summary>
        /// Executed when something in the list box is selected
        /// </summary>
        /// <param name="sender">The listbox</param>
        /// <param name="e">The selection arguments</param>
        private void ConnectionsList_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var viewModel = DataContext as ConnectionsBrowserViewModel;
            var displayItem = ConnectionsList.SelectedItem as ConnectionDisplayItem;

            // A cleared selection gives a null item and skips verification.
            if (viewModel != null && displayItem != null) {
                viewModel.VerifyCurrentSelection(displayItem);
            }
        }
    }
}
