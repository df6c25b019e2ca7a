/*
 * Dialog that borrows an existing ConnectPageView to log in to one server. It hides the view's
 * servers button, presets the server URL and closes with the connect result as DialogResult.
 * Closing restores the button and drops the event subscription so the view can be used elsewhere
 * again. Escape and Cancel close without setting DialogResult.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using MapInfo.Types;
using ObdaLor.UI.ViewModels;

namespace ObdaLor.UI.Views
{
    /// <summary>
    /// Interaction logic for LoginDialog.xaml
    /// </summary>
    public partial class LoginDialog
    {
        public ConnectPageView ConnectView { get; set; }

        public LoginDialog(ConnectPageView connectPageView, string serverUrl)
        {
            InitializeComponent();

            ConnectView = connectPageView;
            if (ConnectView != null)
            {
                ConnectView.ServersButton.Visibility = Visibility.Hidden;
                ConnectView.ConnectPageViewModel.SelectedServer = serverUrl;
                ConnectContent.Content = ConnectView;
                ConnectView.ConnectPageViewModel.OnConnectedEvent += ConnectPageViewModel_OnConnectedEvent;
            }
        }

        /// <summary>
        /// Setting DialogResult needs the dialog to have been opened with ShowDialog; the bool is
        /// the connection outcome.
        /// </summary>
        private void ConnectPageViewModel_OnConnectedEvent(object source, bool e)
        {
            DialogResult = e;
            Close();
        }

        private void LoginDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Runs on every close path, including Escape, Cancel and a completed connection.
        /// </summary>
        private void LoginDialog_Closing(object sender, CancelEventArgs e)
        {
            if (ConnectView != null)
            {
                ConnectView.ConnectPageViewModel.OnConnectedEvent -= ConnectPageViewModel_OnConnectedEvent;
                ConnectView.ServersButton.Visibility = Visibility.Visible;
            }
            ConnectView = null;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
