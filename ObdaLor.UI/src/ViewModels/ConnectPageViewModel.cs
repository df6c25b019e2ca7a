/*
 * Backs the server login page: it holds the server URL, user name and password, checks them for
 * the view through `CanConnect` and the `IDataErrorInfo` indexer, and runs the login through
 * `ConnectPageDataModel` as an async command. The constructor reads the connection config, which
 * fills the recent-server list and seeds the three fields. When the command's task finishes,
 * `ConnectCommandAsyncTaskCompleted` sets `Connected` from the result. On success it raises
 * `OnConnectedEvent`. On failure it copies the data model's alert and clears any authenticated
 * credentials. Every assignment to `AlertDetails` raises `RaiseErrorEvent`.
 */
using ObdaLor.Common;
using ObdaLor.Common.Config;
using ObdaLor.Common.Properties;
using ObdaLor.Core.Interfaces;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.UI.Interfaces;
using ObdaLor.UI.Models;
using Nito.AsyncEx;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System;
using ObdaLor.SpectrumSpatialInterop.Spatial;
using ObdaLor.SpectrumSpatialInterop;
using ObdaLor.UI.Commands;
using ObdaLor.UI.Utils;

namespace ObdaLor.UI.ViewModels
{
    [ExcludeFromCodeCoverage]
    public class ConnectPageViewModel : INotifyPropertyChanged, IObdaLorViewModel,IDataErrorInfo
    {
        private string _userName;
        private string _passWord;
        private bool _connected;
        private string _selectedServer;
        private AlertDetails _alertDetails;
        private ObservableCollection<string> _serverUrlsCollection;
        private readonly ConnectPageDataModel _connectPageDataModel;
        private DelegateCommand _showServersCommand;
        private readonly IApplicationConfig _appConfig;
        private readonly IAddInController _addInController;

        public event ConnectedEventHandler OnConnectedEvent;
        public event ErrorOccurredEventHandler RaiseErrorEvent;

        public AsyncCommand<bool> ConnectCommandAsync { get; set; }

        /// <summary>
        /// `_appConfig` must be assigned before `GetLatestConfig` runs, because that method reads
        /// the config through it. The data model is then built from the same config object that
        /// seeds the fields below.
        /// </summary>
        public ConnectPageViewModel(IAddInController addInController)
        {
            _appConfig = addInController.ApplicationConfig;
            _addInController = addInController;
            var connectionConfig = GetLatestConfig();
            _connectPageDataModel = new ConnectPageDataModel(_addInController.SpectrumService,
                _addInController.MiProAddinService, _appConfig, connectionConfig);
            ConnectCommandAsync = AsyncCommand.Create(Connect);
            ConnectCommandAsync.TaskCompleted += ConnectCommandAsyncTaskCompleted;
            // Going through the property setters raises `PropertyChanged` for each field and for
            // `CanConnect`. A null user name or password from the config is ignored by those
            // setters, so the field stays null.
            SelectedServer = connectionConfig.Server;
            UserName = connectionConfig.Username;
            PassWord = connectionConfig.Password;
        }

        public ObservableCollection<string> ServerUrlsCollection
        {
            get { return _serverUrlsCollection; }
            set
            {
                _serverUrlsCollection = value;
                OnPropertyChanged("ServerUrlsCollection");
            }
        }

        public string SelectedServer
        {
            get { return _selectedServer; }
            set
            {
                _selectedServer = value; 
                OnPropertyChanged("SelectedServer");
                OnPropertyChanged("CanConnect");
            }
        }

        /// <summary>
        /// Shares the `_selectedServer` backing field with `SelectedServer`. Setting it routes
        /// through that setter, so notifications go out for `SelectedServer`, `NewServerAdded` and
        /// `CanConnect`.
        /// </summary>
        public string NewServerAdded
        {
            get { return _selectedServer; }
            set
            {
                SelectedServer = value;
                OnPropertyChanged("NewServerAdded");
                OnPropertyChanged("CanConnect");
            }
        }

        public void AddServerToRecentList(string newValue)
        {
            if (IsServerUrlValid(newValue) && !ServerUrlsCollection.Contains(newValue))
            {
                ServerUrlsCollection.Add(newValue);
            }
        }


        /// <summary>
        /// Computed on each read rather than stored; the `SelectedServer`, `UserName` and
        /// `PassWord` setters raise its change notification so bindings re-query it.
        /// </summary>
        public bool CanConnect
        {
            get
            {
                return !string.IsNullOrEmpty(UserName) &&
                       !string.IsNullOrEmpty(PassWord) && IsServerUrlValid(SelectedServer);
            }
        }

        public string UserName
        {
            get { return _userName; }
            set
            {
                // A null value or an unchanged value is ignored and raises no notification; the
                // field can be emptied only by assigning an empty string.
                if (!string.Equals(value, _userName) && value != null) 
                {
                    _userName = value;
                    OnPropertyChanged("UserName");
                    OnPropertyChanged("CanConnect");
                }
            }
        }

        public string PassWord
        {
            get { return _passWord; }
            set
            {
                if (!string.Equals(value, _passWord) && value != null) 
                {
                    _passWord = value;
                    OnPropertyChanged("PassWord");
                    OnPropertyChanged("CanConnect");
                }
            }
        }

        public bool Connected
        {
            get { return _connected; }
            set
            {
                _connected = value;
                OnPropertyChanged("Connected");
            }
        }

        /// <summary>
        /// The setter raises `RaiseErrorEvent` rather than `PropertyChanged`, and it does so on
        /// every assignment, including the null set after a successful login.
        /// </summary>
        public AlertDetails AlertDetails
        {
            get { return _alertDetails; }
            set
            {
                _alertDetails = value;
                RaiseErrorEvent?.Invoke("ErrorOccurred");
            }
        }

        private void ConnectCommandAsyncTaskCompleted(object sender, bool success)
        {
            Connected = success;
            if (success)
            {
                AlertDetails = null;
                OnConnectedEvent?.Invoke(this, Connected);
            }
            else
            {
                // Clears stored credentials only when the shared `SpectrumUser` is still marked
                // authenticated after a failed login.
                AlertDetails = _connectPageDataModel.AlertDetails;
                if (SpectrumUser.Instance.IsAuthenticated)
                {
                    SpectrumUser.Instance.ClearCredentials();
                }
            }
        }

        /// <summary>
        /// `Connected` is set to true before the login is awaited;
        /// `ConnectCommandAsyncTaskCompleted` later overwrites it with the actual login result.
        /// </summary>
        public async Task<bool> Connect()
        {
            var serverConnectionInfo = new ServerConnectionInfo(SelectedServer, true, UserName, PassWord);
            _connectPageDataModel.SetCurrentServer(serverConnectionInfo);
            Connected = true;
            return await _connectPageDataModel.Login();
        }

        public ICommand ShowServersCommand =>
            _showServersCommand ?? (_showServersCommand = new DelegateCommand(ShowServers, CanShowServers));

        private bool CanShowServers(object obj)
        {
            return true;
        }

        private void ShowServers(object obj)
        {
            _addInController.ShowServersDialog(true);
        }

        private bool IsServerUrlValid(string url)
        {
            return Uri.IsWellFormedUriString(url, UriKind.Absolute) && !string.IsNullOrEmpty(url) && (
                url.ToLower().StartsWith("http://") || url.ToLower().StartsWith("https://")
                );
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        #region Validation

        /// <summary>
        /// Returns the validation message for the bound property name; an empty string means the
        /// value is valid. Names must match the property names exactly, and unknown names always
        /// pass.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName.Equals("UserName") && string.IsNullOrEmpty(UserName))
                    return Resources.EmptyUsername;
                else if (columnName.Equals("PassWord") && string.IsNullOrEmpty(PassWord))
                    return Resources.EmptyPassword;
                else if (columnName.Equals("SelectedServer"))
                {
                    if (string.IsNullOrEmpty(SelectedServer) || !IsServerUrlValid(SelectedServer))
                        return Resources.InvalidServerUrl;
                }
                return string.Empty;
            }
        }

        public string Error { get; private set; }

        #endregion

        /// <summary>
        /// Replaces the recent-server list with the URLs from the config's `ServerList`, in their
        /// stored order, and raises the change notification for the new collection.
        /// </summary>
        public ConnectionConfig GetLatestConfig()
        {
            var connectionConfig = _appConfig.GetConnectionConfig();
            ServerUrlsCollection = new ObservableCollection<string>(connectionConfig.ServerList.Select(srv => srv.ServerUrl).ToList());
            return connectionConfig;
        }
    }
}
