/*
 * Hosts the add-in's main panel and switches its single CurrentControl between the connect page
 * and the home page, based on SpectrumUser authentication. It listens for the connect page's
 * connected event to fill in the server name and show the home page. HandleSignOut clears
 * credentials and goes back to the connect page. Whichever view is current has its view model's
 * error event forwarded into AlertDetails, and the handler is moved from one view to the next
 * whenever the control changes.
 */
using System.Windows.Controls;
using System.Windows.Input;
using ObdaLor.Common;
using ObdaLor.Core.Interfaces;
using ObdaLor.SpectrumSpatialInterop;
using ObdaLor.UI.Commands;
using ObdaLor.UI.Interfaces;
using ObdaLor.UI.Views;

namespace ObdaLor.UI.ViewModels
{
    public class MainUiContainerViewModel : ViewModelBase
    {
        private UserControl _currentControl;
        private AlertDetails _alertDetails;
        private string _serverUrl;

        public ConnectPageView ConnectView { get; set; }
        public CreateMapErrorDisplayView ErrorDisplay { get; set; }
        public HomePageView HomePage { get; set; }
        public DataMatchView DataMatchView { get; set; }
        public ICommand ShowConnectPanelCommand { get; set; }
        public AsyncCommand<bool> SignOutCommand { get; set; }

        public MainUiContainerViewModel(ConnectPageView connectView, IAddInController addinController)
        {
            _serverUrl = string.Empty;
            ShowConnectPanelCommand = new RelayCommand(ShowConnectPage);
            ConnectView = connectView;
            HomePage = new HomePageView(addinController);
            // The connected event is wired only when a connect view is given. HandleSignOut and
            // ShowConnectPage still use ConnectView directly.
            if (ConnectView != null)
            {
                ConnectView.ConnectPageViewModel.OnConnectedEvent += ConnectPageViewModel_OnConnectedEvent;
            }
            
            SignOutCommand = AsyncCommand.Create<bool>(addinController.Disconnect);
            CurrentControl = connectView;
        }

        public void HandleSignOut()
        {
            SpectrumUser.Instance.ClearCredentials();
            ConnectView.ConnectPageViewModel.Connected = false;
            ServerUrl = "";
            // IsAuthenticated is computed from SpectrumUser.Instance and has no backing field, so
            // its change has to be announced by hand after the credentials are cleared.
            OnPropertyChanged("IsAuthenticated");
            ShowConnectPanelCommand.Execute(true);
        }

        /// <summary>
        /// After a successful connection, the home page view model loads the active server and user
        /// name, and this panel copies the server name into its own ServerUrl.
        /// </summary>
        public void ConnectPageViewModel_OnConnectedEvent(object source, bool connected)
        {
            var homePageViewModel = HomePage.DataContext as HomePageViewModel;
            if (homePageViewModel != null)
            {
                homePageViewModel.SetServerAndUserName();
                ServerUrl = homePageViewModel.ServerUrl;
            }

            OnPropertyChanged("IsAuthenticated");
            ReturnToMainPage();
        }

        public void ReturnToMainPage()
        {
            if (SpectrumUser.Instance.IsAuthenticated)
            {
                var homePageViewModel = HomePage.DataContext as HomePageViewModel;
                if (homePageViewModel != null)
                {
                    // Passes true only when no map is selected yet, so UpdateMapList picks the
                    // front map without replacing a selection the user already made.
                    homePageViewModel.UpdateMapList(homePageViewModel.SelectedMapWindowId.Key == 0);
                }

                CurrentControl = HomePage;
            }
            else
            {
                //show connect panel
                CurrentControl = ConnectView;
            }
        }

        public UserControl CurrentControl
        {
            get { return _currentControl; }
            // Moves the error subscription from the outgoing view model to the incoming one. Only
            // the visible view can then set AlertDetails, and setting the same control twice does
            // not leave two subscriptions.
            set
            {
                IObdaLorViewModel currentViewModel;
                var prevControl = _currentControl;
                
                if (GetViewModelFromUserControl(prevControl, out currentViewModel))
                {
                    currentViewModel.RaiseErrorEvent -= NotifyMainUiOfErrors;
                }

                _currentControl = value;

                if (GetViewModelFromUserControl(_currentControl, out currentViewModel))
                {
                    currentViewModel.RaiseErrorEvent += NotifyMainUiOfErrors;
                }

                OnPropertyChanged("CurrentControl");
            }
        }

        /// <summary>
        /// Returns false, with a null view model, when the control is null or its DataContext does
        /// not implement IObdaLorViewModel.
        /// </summary>
        private bool GetViewModelFromUserControl(UserControl control, out IObdaLorViewModel viewModel)
        {
            if (control?.DataContext is IObdaLorViewModel)
            {
                viewModel = (IObdaLorViewModel)control.DataContext;
                if (viewModel != null) return true;
            }

            viewModel = null;
            return false;
        }

        public bool IsAuthenticated => SpectrumUser.Instance.IsAuthenticated;

        public string ServerUrl
        {
            get
            {
                return _serverUrl; 
            }
            set
            {
                _serverUrl = value.ToLowerInvariant().Replace("http://",""); 
                OnPropertyChanged("ServerUrl");
            }
        }

        public AlertDetails AlertDetails
        {
            get { return _alertDetails; }
            set
            {
                _alertDetails = value;
                OnPropertyChanged("AlertDetails");
            }
        }

        /// <summary>
        /// Reads AlertDetails from the view model of the current control rather than from the
        /// sender, which matches because only the current view is subscribed.
        /// </summary>
        private void NotifyMainUiOfErrors(object sender)
        {
            IObdaLorViewModel currentViewModel;
            if (GetViewModelFromUserControl(CurrentControl, out currentViewModel))
            {
                AlertDetails = currentViewModel.AlertDetails;
            }
        }

        public void ShowConnectPage()
        {
            CurrentControl = ConnectView;
        }
    }
}
