/*
 * Models one folder on a named connection server as a tree node that is filled on demand. Until
 * the node is expanded or selected, Children holds one placeholder item. Each expand of an
 * unselected node, and each select, starts a new fetch through GetFolderContents. That fetch asks
 * the add-in service to browse this node's Path and wraps only the folder entries as further
 * ConnectionDirectoryItem nodes, which share the same service and connection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Nito.AsyncEx;
using ObdaLor.Common.Framework;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

namespace ObdaLor.ResourceViewer.Models
{
    public class ConnectionDirectoryItem : ConnectionBrowseItem
    {
        /// <summary>
        /// Replaced rather than mutated: each fetch assigns a fresh wrapper, and the setter
        /// announces the change.
        /// </summary>
        private INotifyTaskCompletion<ObservableCollection<ConnectionBrowseItem>> _children;

        private readonly IMiProAddinService _addinService;
        private readonly ConnectionItem _connectionItem;

        public ConnectionDirectoryItem(IMiProAddinService miProAddinService, ConnectionItem connectionItem)
        {
            _addinService = miProAddinService;
            // A completed task holding one bare item whose Parent is this node gives the node a
            // child entry before any browse has run.
            Children = NotifyTaskCompletion.Create(() => Task.FromResult(new ObservableCollection<ConnectionBrowseItem> { new ConnectionBrowseItem { Parent = this } }));
            _connectionItem = connectionItem;
        }

        public INotifyTaskCompletion<ObservableCollection<ConnectionBrowseItem>> Children 
        { 
            get => _children;
            set 
            {
                if (_children != value)
                {
                    _children = value;
                    OnPropertyChanged();
                }
            } 
        }


        public override bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                _isExpanded = value;
                OnPropertyChanged();

                // Expanding an unselected node fetches its contents. Expanding a selected one only
                // re-announces Children, since selecting already started a fetch. Collapsing
                // leaves Children as it is.
                if (_isExpanded && !_isSelected)
                {
                    Children = NotifyTaskCompletion.Create(
                        GetFolderContents());
                }
                else if (_isExpanded)
                {
                    OnPropertyChanged(nameof(Children));
                }
            }
        }

        public override bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                OnPropertyChanged();

                // Each selection starts a new browse, even if the node was already loaded;
                // deselecting changes nothing.
                if (_isSelected)
                {
                    Children = NotifyTaskCompletion.Create(
                        GetFolderContents());
                }
            }
        }

        public async Task<ObservableCollection<ConnectionBrowseItem>> GetFolderContents()
        {
            // The WaitCursor is disposed only after the awaited browse finishes and the list is
            // built, so it spans the whole fetch.
            using (new WaitCursor())
            {
                var treeNodes = await GetDirectoryChildItems(Path);

                var children = new ObservableCollection<ConnectionBrowseItem>();

                // A null or empty result gives an empty collection, so the node ends with no
                // children instead of the placeholder.
                if (treeNodes != null && treeNodes.Count > 0)
                {
                    foreach (var conItem in treeNodes)
                    {
                        children.Add(conItem);
                    }
                }

                return children;

            }
        }

        /// <summary>
        /// Adds a trailing slash only when it is missing: "a/b" becomes "a/b/", while "a/b/" is
        /// returned unchanged.
        /// </summary>
        private string AppendPath(string originalPath)
        {
            return !originalPath.EndsWith("/") ? originalPath + "/" : originalPath;
        }

        /// <summary>
        /// Only results whose own type is folder are read, and only entries of type folder become
        /// child nodes; anything else gives an empty list.
        /// </summary>
        private async Task<List<ConnectionBrowseItem>> GetDirectoryChildItems(string path)
        {
            var treeNodes = new List<ConnectionBrowseItem>();
            
            // The server is named by the connection's Path and the folder by this node's Path; the
            // root's empty path is passed as it is.
            var browseResult = await _addinService.BrowseNamedConnectionServerPath(_connectionItem.Path, path);

            if (browseResult.Type == BrowseConnectionType.folder)
            {
                foreach (BrowseConnection child in browseResult.Children)
                {
                    // Only want to display folders
                    if (child.Type ==  BrowseConnectionType.folder)
                    {
                        // Each new node gets this node as Parent and starts with its own
                        // placeholder child.
                        var item = new ConnectionDirectoryItem(_addinService, _connectionItem) { Parent = this };
                        item.Name = RepositoryUtilities.GetResourceName(child.Path);
                        item.Path = child.Path;
                        treeNodes.Add(item);
                    }
                }
            }
            return treeNodes;
        }
    }
}
