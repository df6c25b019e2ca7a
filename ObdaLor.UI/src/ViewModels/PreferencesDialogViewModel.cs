/*
 * Edits the preferences dialog's server list and its two map-conversion flags against a copy of
 * the stored settings. Deletions and flag changes stay in this object until PersistPreferences
 * runs. That method first deletes named connections for servers missing from the edited list, then
 * saves the flags and the new server list with the stored user name and password.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ObdaLor.Common.Config;
using ObdaLor.UI.Commands;

namespace ObdaLor.UI.ViewModels
{
    public class PreferencesDialogViewModel : ViewModelBase
    {
        private ObservableCollection<Server> _servers;
        private DelegateCommand _deleteCommand;
        private readonly ConnectionConfig _connConfig;
        private readonly ApplicationConfig _appConfig;
        private bool _isUsingZoomConstraint;
        private bool _isUsingLayersFriendlyName;

        public PreferencesDialogViewModel(ApplicationConfig appConfig)
        {
            _appConfig = appConfig;
            _connConfig = _appConfig.GetConnectionConfig();
            // The collection is a new copy of ServerList, so removing servers in the dialog does
            // not touch the stored config until it is saved.
            Servers = new ObservableCollection<Server>(_connConfig.ServerList);
            _isUsingZoomConstraint = _appConfig.IsUsingZoomVisibilityConstraint();
            _isUsingLayersFriendlyName = _appConfig.IsUsingLayersFriendlyNameConstraint();
        }

        public ICommand DeleteCommand
        {
            get { return _deleteCommand ?? (_deleteCommand = new DelegateCommand(DeleteServerFromList)); }
        }

        /// <summary>
        /// The command parameter is cast directly to Server, so a parameter of another type throws
        /// InvalidCastException. A null parameter is ignored.
        /// </summary>
        private void DeleteServerFromList(object param)
        {
            Server server = (Server)param;
            
            if (server != null )
                Servers.Remove(server);
        }

        public ObservableCollection<Server> Servers
        {
            get { return _servers; }
            set
            {
                _servers = value;
                OnPropertyChanged("Servers");
            }
        }

        public void PersistPreferences()
        {
            try
            {
                // This has to run before SaveConnectionConfig, because it reads the still-stored
                // server list to find which servers were removed.
                PersistRemovedServers();

                _appConfig.ServerListUpdated = true;
                _appConfig.SaveVisibilityConstraintPreference(_isUsingZoomConstraint);
                _appConfig.SaveFriendlyNameConstraintPreference(_isUsingLayersFriendlyName);

                _appConfig.SaveConnectionConfig(_connConfig.Username, _connConfig.Password,
                    Servers.ToList(), false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Compares the stored list against the edited one using Contains, which relies on Server's
        /// equality. Each stored server that is absent from the edited list has its named
        /// connections deleted by URL.
        /// </summary>
        private void PersistRemovedServers()
        {
            foreach (var server in _appConfig.GetConnectionConfig().ServerList)
            {
                if (!Servers.Contains(server))
                {
                    _appConfig.DeleteNamedConnectionsForServer(server.ServerUrl);
                }
            }
        }

        /// <summary>
        /// The zoom constraint is stored in inverted form. Setting ConvertToScale to true turns off
        /// the zoom-visibility constraint that gets saved.
        /// </summary>
        public bool ConvertToScale
        {
            get
            {
                return !_isUsingZoomConstraint;
            }
            set
            {
                _isUsingZoomConstraint = !value;
                OnPropertyChanged("ConvertToScale");
            }
        }

        public bool UseLayersFriendlyName
        {
            get
            {
                return _isUsingLayersFriendlyName;
            }
            set
            {
                _isUsingLayersFriendlyName = value;
                OnPropertyChanged("UseLayersFriendlyName");
            }
        }
    }
}
