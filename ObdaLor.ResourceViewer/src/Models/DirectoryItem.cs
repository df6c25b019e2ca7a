/*
 * Models a repository folder node whose children load lazily from the add-in service. A new folder
 * holds one placeholder child until it is expanded or selected, and then its Children task is
 * replaced by GetFolderContents. The path decides what is fetched. At the root, and in folders not
 * marked sub-admin, the sub-admin folder paths are fetched and built into pre-expanded chains.
 * Inside sub-admin folders, the repository resources are fetched and mapped to typed items.
 */
using ObdaLor.Common.Framework;
using ObdaLor.Core.Extensions;
using Nito.AsyncEx;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace ObdaLor.ResourceViewer.Models
{
    public class DirectoryItem : RepoItem
    {
        /// <summary>
        /// Wraps an async load so that bindings can watch for its result. Each reload swaps in a
        /// new wrapper, which raises a Children change.
        /// </summary>
        private INotifyTaskCompletion<ObservableCollection<RepoItem>> _children;
        private readonly IMiProAddinService _addinService;

        public override ResourceType Type => ResourceType.Folder;

        /// <summary>
        /// The placeholder RepoItem points back to this folder, so ItemsToDisplayConverter keeps it
        /// while the folder is collapsed and the expander stays visible.
        /// </summary>
        public DirectoryItem(IMiProAddinService miProAddinService)
        {
            _addinService = miProAddinService;

            // Start as empty because don't want to hit the server unless
            // user expands the node
            Children = NotifyTaskCompletion.Create(() => Task.FromResult(new ObservableCollection<RepoItem>() {new RepoItem()
            {
                Parent = this,
            }}));
        }

        public INotifyTaskCompletion<ObservableCollection<RepoItem>> Children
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
                // Expanding a folder that is not selected starts a fresh load. If it is already
                // selected, the IsSelected setter has already loaded it, so only a Children change
                // is raised. Collapsing only raises the IsExpanded change.
                if (_isExpanded && !_isSelected)
                {
                    Children = NotifyTaskCompletion.Create(GetFolderContents());
                    return;
                }

                if (_isExpanded)
                    OnPropertyChanged("Children");
            }
        }

        public override bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                OnPropertyChanged();
                // Every selection starts a new server load, even when the children are already
                // loaded.
                if (_isSelected)
                {
                    Children = NotifyTaskCompletion.Create(GetFolderContents());
                }
            }
        }

        /// <summary>
        /// The wait cursor stays up until the await finishes and the using block disposes it. A
        /// null or empty child list gives an empty collection.
        /// </summary>
        public async Task<ObservableCollection<RepoItem>> GetFolderContents()
        {
            using (new WaitCursor())
            {
                var children = await GetDirectoryChildItems(Path);
                var results = new ObservableCollection<RepoItem>();
                if (children != null && children.Count > 0)
                {
                    foreach (var item in children ?? Enumerable.Empty<RepoItem>())
                    {
                        results.Add(item);
                    }
                }

                return results;
            }
        }

        /// <summary>
        /// Needs at least one part, and it consumes the caller's list through RemoveAt. Example:
        /// parts ["a","b"] under the parent path "/" give "/a", marked expanded, which holds the
        /// sub-admin folder "/a/b".
        /// </summary>
        private RepoItem CreateDirectoryItemFromPath(List<string> partsOfPath, DirectoryItem parent)
        {
            // If one item remaining, we're at the end of the list
            // so the last item is the item we want to return.
            if (partsOfPath.Count == 1)
            {
                var directoryItem = new DirectoryItem(_addinService)
                {
                    Name = partsOfPath[0],
                    Parent = parent,
                    IsSubAdmin = true,
                };

                directoryItem.Path = AppendPath(parent.Path) + directoryItem.Name;
                return directoryItem;
            }

            // More than one item in the list, then figure out the
            // first of the Subadmin folders and return it.

            var subDirectoryItem = new DirectoryItem(_addinService)
            {
                Name = partsOfPath[0],
                Parent = parent,
                IsExpanded = true
            };

            subDirectoryItem.Path = AppendPath(parent.Path) + subDirectoryItem.Name;

            partsOfPath.RemoveAt(0);
            var firstChild = CreateDirectoryItemFromPath(partsOfPath, subDirectoryItem);
            // Whatever Children the IsExpanded setter produced is replaced by a completed task
            // that holds only the next level of the chain.
            subDirectoryItem.Children =
                NotifyTaskCompletion.Create(Task.FromResult(new ObservableCollection<RepoItem>() {firstChild}));
            return subDirectoryItem;
        }

        /// <summary>
        /// Adds a trailing slash if there is none: "/a" becomes "/a/", and "/" stays "/".
        /// </summary>
        private string AppendPath(string originalPath)
        {
            if (!originalPath.EndsWith("/"))
            {
                return originalPath + "/";
            }

            return originalPath;
        }

        private async Task<List<RepoItem>> GetDirectoryChildItems(string path)
        {
            var treeNodes = new List<RepoItem>();
            
            // The root and non-sub-admin folders both list sub-admin folder paths. The
            // non-sub-admin branch returns before the sort at the end, so only the root result is
            // sorted.
            if (path.Equals("/"))
            {
                var subAdminFolders = await _addinService.GetSubAdminFolders(path);
                foreach (var folder in subAdminFolders)
                {
                    var subFolderParts = folder.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    var newestFolder = CreateDirectoryItemFromPath(subFolderParts, this);
                    treeNodes.Add(newestFolder);
                }
            }
            else if (!IsSubAdmin)
            {
                var subAdminFolders = await _addinService.GetSubAdminFolders(path);
                foreach (var folder in subAdminFolders)
                {
                    var subFolderParts = folder.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    var newestFolder = CreateDirectoryItemFromPath(subFolderParts, this);
                    treeNodes.Add(newestFolder);
                }

                return treeNodes;
            }
            else
            {
                // Inside a sub-admin folder, a response with no Details or no Content adds no
                // items. The result is then an empty, sorted list.
                var folderResponse = await _addinService.GetResourcesForRepositoryPath(path);
                if (folderResponse.Details?.Content != null)
                {
                    var resources = folderResponse.Details?.Content;
                    foreach (var resource in resources)
                    {
                        RepoItem item;
                        // Known resource types map to their typed subclasses. Any other type
                        // becomes a plain RepoItem that carries the resource's type. Every item
                        // made here is marked sub-admin.
                        switch (resource.Type)
                        {
                            case ResourceType.Folder:
                                item = new DirectoryItem(_addinService) {Parent = this, IsSubAdmin = true};
                                break;
                            case ResourceType.NamedMapAndView:
                                item = new MapItem() {Parent = this, IsSubAdmin = true};
                                break;
                            case ResourceType.NamedTable:
                                item = new TableItem() {Parent = this, IsSubAdmin = true};
                                break;
                            case ResourceType.NamedConnection:
                                item = new ConnectionItem() {Parent = this, IsSubAdmin = true};
                                break;
                            default:
                                item = new RepoItem
                                {
                                    Type = resource.Type,
                                    Parent = this,
                                    IsSubAdmin = true
                                };
                                break;
                        }

                        // The display name comes from the resource name, while Path keeps the full
                        // resource name as returned.
                        item.Name = RepositoryUtilities.GetResourceName(resource.Name);
                        item.Path = resource.Name;
                        treeNodes.Add(item);
                    }
                }
            }


            treeNodes.Sort(new FoldersOnTopComparer());
            return treeNodes;
        }


        /// <summary>
        /// Joins the item's Path and Name with "/". A failure in the service call faults the
        /// returned task instead of returning false.
        /// </summary>
        public async Task<bool> CreateNewFolder(NewItem sourceItem)
        {
            await _addinService.CreateFolder(sourceItem.Path + "/" + sourceItem.Name);
            return true;
        }
    }
}
