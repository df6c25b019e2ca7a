/*
 * Backs the home page. It shows the server and user of the active connection and keeps a
 * dictionary of open MapInfo Pro map windows, keyed by window id and read from MiProMapInterop. It
 * also tracks which window is selected. UpdateMapList refreshes that dictionary and repairs or
 * chooses the selection. CreateMapCommand is enabled only for a real selection, and it opens the
 * map uploader wizard using the saved map-conversion preferences.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ObdaLor.Common.Config;
using ObdaLor.Core.Interfaces;
using ObdaLor.MiProInterOp;
using ObdaLor.MiProInterOp.ObjectInfo.Maps;
using ObdaLor.UI.Commands;

namespace ObdaLor.UI.ViewModels
{
    public class HomePageViewModel : ViewModelBase
    {
        private string _serverUrl;
        private string _userName;
        readonly IAddInController _addinController;
        public delegate void CreateMapEventHandler(int mapWindowId);
        private KeyValuePair<int, string> _selectedMapWindowId;
        private Dictionary<int, string> _mapDictionary;

        public RelayCommand CreateMapCommand { get; set; }

        public HomePageViewModel(IAddInController addinController)
        {
            _addinController = addinController;
            MapDictionary = MiProMapInterop.GetMapCollection();
            CreateMapCommand = new RelayCommand(CreateMap, CreateMapCanExecute);
        }

        /// <summary>
        /// Copies the server and user name from the controller's ActiveConnection, so it is only
        /// meaningful after a connection has been made.
        /// </summary>
        public void SetServerAndUserName()
        {
            ServerUrl = _addinController.ActiveConnection.Server;
            UserName = _addinController.ActiveConnection.Username;
        }

        /// <summary>
        /// A default KeyValuePair has Key 0 and a null Value, so an empty or cleared selection
        /// keeps the command disabled.
        /// </summary>
        private bool CreateMapCanExecute()
        {
            return SelectedMapWindowId.Value != null && SelectedMapWindowId.Key != 0;
        }

        public void CreateMap()
        {
            // The config is cast to the concrete ApplicationConfig type to reach the preference
            // readers. Any other IAddInController config type would throw InvalidCastException
            // here.
            var appConfig = (ApplicationConfig)_addinController.ApplicationConfig;
            // Scale conversion is the inverse of the stored zoom-visibility constraint, the same
            // mapping that PreferencesDialogViewModel.ConvertToScale uses.
            var convertToScale = !appConfig.IsUsingZoomVisibilityConstraint();
            var useLayersFriendlyName = appConfig.IsUsingLayersFriendlyNameConstraint();
            var resourcesNotSupported = new MiProMapperNotSupportedInfos();
            var miProMapInfo = new MiProMapperInfo(SelectedMapWindowId.Key, SelectedMapWindowId.Value,
                resourcesNotSupported, convertToScale, useLayersFriendlyName);
            _addinController.ShowMapUploaderWizard(miProMapInfo);
        }

        public string ServerUrl
        {
            get { return _serverUrl; }
            set
            {
                _serverUrl = value;
                OnPropertyChanged("ServerUrl");
            }
        }

        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                OnPropertyChanged("UserName");
            }
        }

        public KeyValuePair<int, string> SelectedMapWindowId
        {
            get { return _selectedMapWindowId; }
            set
            {
                _selectedMapWindowId = value;
                OnPropertyChanged("SelectedMapWindowId");
            }
        }

        public Dictionary<int, string> MapDictionary
        {
            get { return _mapDictionary; }
            set
            {
                _mapDictionary = value;
                OnPropertyChanged("MapDictionary");
            }
        }

        public bool MapWasAdded { get; set; }

        /// <summary>
        /// Refreshes the list of map windows. It clears a selection whose window has closed, then
        /// chooses a map when nothing is selected or when setFrontMapSelected is true.
        /// </summary>
        public void UpdateMapList(bool setFrontMapSelected = false)
        {
            MapDictionary = MiProMapInterop.GetMapCollection();
            if (!MapDictionary.ContainsKey(SelectedMapWindowId.Key))
            {
                SelectedMapWindowId = new KeyValuePair<int, string>();
                // This prompts WPF to re-query CanExecute, so CreateMapCommand turns off as soon
                // as the selected window disappears.
                CommandManager.InvalidateRequerySuggested();
            }

            if (SelectedMapWindowId.Key == 0 || setFrontMapSelected)
            {
                // The front map window id is preferred. If it is nonzero but missing from the
                // dictionary, the selection is left as it is. Only an id of 0 falls back to the
                // first dictionary entry. For example, with maps {5, 9} and front id 0, window 5
                // is selected.
                var selectedMapWindowId = MiProMapInterop.GetSelectedMapWindowId();

                if (selectedMapWindowId != 0)
                {
                    if (MapDictionary.ContainsKey(selectedMapWindowId))
                    {
                        SelectedMapWindowId = new KeyValuePair<int, string>(selectedMapWindowId, MapDictionary[selectedMapWindowId]);
                    }
                }
                else if (MapDictionary.Count > 0)
                {
                    var first = MapDictionary.First();
                    SelectedMapWindowId = new KeyValuePair<int, string>(first.Key, first.Value);
                }
            }
        }
    }
}
