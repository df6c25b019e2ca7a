/*
 * Holds the root of one connection's folder tree for binding. Initialize stores the add-in
 * controller and connection, and UpdateRoot reads both, so it must come after Initialize.
 * UpdateRoot builds one ConnectionDirectoryItem and publishes it as the only entry of RepoItems.
 * Replacing RepoItems raises PropertyChanged, so a bound tree rebinds to the new root.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ObdaLor.Core.Interfaces;
using ObdaLor.ResourceViewer.Models;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;

namespace ObdaLor.ResourceViewer
{
    public class ConnectionFolderBrowserViewModel : INotifyPropertyChanged
    {
        private IAddInController _addinController;
        private ConnectionDirectoryItem _rootItem;
        private ObservableCollection<ConnectionBrowseItem> _repoItems;
        private ConnectionItem _connectionItem;

        public event PropertyChangedEventHandler PropertyChanged;

        public void Initialize(IAddInController addin, ConnectionItem connectionItem)
        {
            _addinController = addin;
            _connectionItem = connectionItem;
        }

        public void UpdateRoot()
        {
            // Path is empty, so the root's first browse passes an empty folder path along with the
            // connection's own path; the display name is derived from the connection's path.
            _rootItem = new ConnectionDirectoryItem(_addinController.MiProAddinService, _connectionItem)
            {
                Name = RepositoryUtilities.GetResourceName(_connectionItem.Path), 
                Path = ""
            };

            RepoItems = new ObservableCollection<ConnectionBrowseItem> { _rootItem };
        }

        public ObservableCollection<ConnectionBrowseItem> RepoItems
        {
            get => _repoItems;
            private set
            {
                // The reference check skips the event when the same collection is assigned again;
                // UpdateRoot always assigns a new one.
                if (_repoItems != value)
                {
                    _repoItems = value;
                    OnPropertyChanged();
                }
            }
        }

        private void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
