using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ObdaLor.Common.Config;
using ObdaLor.Core.Interfaces;
using ObdaLor.UI.ViewModels;

namespace ObdaLor.UI.Views
{
    /// <summary>
    /// Interaction logic for ConnectPageView.xaml
    /// </summary>
    public partial class ConnectPageView
    {
        private readonly IApplicationConfig _appConfig;

        /// <summary>
        /// Data context for the page.
        /// </summary>
        public readonly ConnectPageViewModel ConnectPageViewModel;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ConnectPageView(IAddInController addInController)
        { 
            _appConfig = addInController.ApplicationConfig;
            ConnectPageViewModel = new ConnectPageViewModel(addInController);
            InitializeComponent();
            // Unlike the dialog, the DataContext is assigned after InitializeComponent.
            DataContext = ConnectPageViewModel;
        }

        /// <summary>
        /// Event whenever the ServerConfig combobox is clicked on
        /// While clicking on the config dropdown, the latest ServerConfig is pulled from the database
        /// </summary> 
        /// <param name="sender">The combobox parent.</param>
        /// <param name="e">The mouse button event handler.</param>
        private void ServerComboBox_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // This cast assumes the controller's config is the concrete ApplicationConfig; any
            // other implementation throws InvalidCastException here.
            var config = (ApplicationConfig)_appConfig;
            // The list is reloaded only when it is flagged as updated. Clearing the flag
            // afterwards means later clicks reuse the loaded list until the flag is set again.
            if (config.ServerListUpdated)
            {
                ConnectPageViewModel?.GetLatestConfig();
                config.ServerListUpdated = false;
            }
        }

        /// <summary>
        /// Event whenever the ServerComboBox editable text box loses focus
        /// This is only used in the DebugConnectionMode (On Desktop and in Debug mode) to allow the user to type a url into the combo box and run The obdalor on the web.
        /// </summary>
        /// <param name="sender">The combobox parent.</param>
        /// <param name="e">The event handler.</param>
        private void ServerComboBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            var connectPageViewModel = DataContext as ConnectPageViewModel;
            // Whatever text the box holds when focus leaves is passed on, including text that was
            // typed rather than picked from the list.
            connectPageViewModel?.AddServerToRecentList(ServerComboBox.Text);
        }
    }
}
