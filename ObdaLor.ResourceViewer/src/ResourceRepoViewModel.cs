/*
 * Backs the repository tree: it holds the root DirectoryItem, the filter settings from one of two
 * Initialize overloads, and the steps of inline folder creation. AddNewTreeNode appends a NewItem
 * placeholder to a folder's loaded children, and NewFolderOnNameSet asks the parent to create the
 * folder, then reloads the parent and selects the new child. CancelNewFolderCreation strips
 * placeholders again, and each step reports to the caller's handler through
 * CreateNewFolderEventArgs. Initialize must run before UpdateRoot, and UpdateRoot before
 * TraverseTree, because each reads what the previous one set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Nito.AsyncEx;
using ObdaLor.Common.Framework;
using ObdaLor.Common.Properties;
using ObdaLor.Core.Interfaces;
using ObdaLor.ResourceViewer.Models;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;

namespace ObdaLor.ResourceViewer
{
    public class ResourceRepoViewModel : INotifyPropertyChanged
    {
        private IAddInController _addinController;
        private DirectoryItem _rootItem;
        private ObservableCollection<RepoItem> _repoItems;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Leaves ResourceTypesToShow as it was; only the list overload sets it.
        /// </summary>
        public void Initialize(IAddInController addin, bool showAllItems)
        {
            _addinController = addin;
            ShowAllItems = showAllItems;
        }

        public void Initialize(IAddInController addin, List<ResourceType> resourceTypes)
        {
            ResourceTypesToShow = resourceTypes;
            _addinController = addin;
            ShowAllItems = false;
        }

        public void UpdateRoot()
        {
            // The root's Path is "/", and TraverseTree walks its paths from this root.
            _rootItem = new DirectoryItem(_addinController.MiProAddinService)
            {
                Name = Resources.TreeViewRoot, Path = "/"
            };

            RepoItems = new ObservableCollection<RepoItem>{_rootItem};
        }

        public ObservableCollection<RepoItem> RepoItems
        {
            get => _repoItems;
            private set
            {
                if (_repoItems != value)
                {
                    _repoItems = value;
                    OnPropertyChanged();
                }
            }
        }

        public List<ResourceType> ResourceTypesToShow { get; private set; }

        public bool ShowAllItems { get; private set; }

        public void CancelNewFolderCreation(DirectoryItem parentFolder, EventHandler<CreateNewFolderEventArgs> onCreateNewFolder)
        {
            // Result is read without awaiting, and Nito.AsyncEx returns null until the load has
            // completed successfully. In that case, or when parentFolder is null, nothing is
            // removed and no event is raised.
            var currentChildren = parentFolder?.Children.Result;

            ObservableCollection<RepoItem> listWithoutNewItem = new ObservableCollection<RepoItem>();

            if (currentChildren != null)
            {
                foreach (RepoItem child in currentChildren)
                {
                    if (!(child is NewItem))
                    {
                        listWithoutNewItem.Add(child);
                    }
                }
                
                // The filtered collection is wrapped in an already-completed task, so the removal
                // shows at once; the true event follows.
                parentFolder.Children = NotifyTaskCompletion.Create(() => Task.FromResult(listWithoutNewItem));
                onCreateNewFolder?.Invoke(this, new CreateNewFolderEventArgs(true));
            }
        }

        public async Task NewFolderOnNameSet(NewItem newFolder, EventHandler<CreateNewFolderEventArgs> onCreateNewFolder)
        {
            DirectoryItem directoryItem = newFolder?.Parent;
            
            if (directoryItem != null && string.IsNullOrEmpty(newFolder.Error))
            {
                // Created is set before the first await, so a repeat commit from the tree view
                // sees it set and cancels instead.
                newFolder.Created = NotifyTaskCompletion.Create(directoryItem.CreateNewFolder(newFolder));

                try
                {
                    // Only a true result continues, and a false one raises no event. An exception
                    // from the creation reaches the outer catch, which raises true.
                    if (await newFolder.Created.Task)
                    {
                        // Collapsing, clearing selection and expanding again runs the
                        // DirectoryItem setters anew; the children are then taken from whatever
                        // Children holds afterwards.
                        directoryItem.IsExpanded = false;
                        directoryItem.IsSelected = false;
                        directoryItem.IsExpanded = true;

                        try
                        {
                            // The new folder is found by Name. A missing child or a failed load
                            // leaves the selection alone, and the finally block raises true either
                            // way.
                            var childItem = (await directoryItem.Children.Task)?.ToList().Find(child => child.Name == newFolder.Name);

                            if (childItem != null)
                            {
                                childItem.IsSelected = true;
                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            onCreateNewFolder?.Invoke(this, new CreateNewFolderEventArgs(true));
                        }
                    }
                }
                catch (Exception)
                {
                    onCreateNewFolder?.Invoke(this, new CreateNewFolderEventArgs(true));
                }
            }
        }

        public void AddNewTreeNode(DirectoryItem selectedFolder, EventHandler<CreateNewFolderEventArgs> onCreateNewFolder)
        {
            using (new WaitCursor())
            {
                onCreateNewFolder?.Invoke(this, new CreateNewFolderEventArgs(false));
                
                if (!selectedFolder.IsExpanded)
                {
                    selectedFolder.IsExpanded = true;
                }

                // The placeholder takes its parent's Path and a name that is unique among the
                // parent's loaded children.
                NewItem newItem = new NewItem
                {
                    Parent = selectedFolder,
                    Path = selectedFolder.Path,
                    Name = CreateUniqueNewFolderName(selectedFolder)
                };

                // Result is null until the children have loaded successfully, and then no
                // placeholder is added.
                var list = selectedFolder.Children.Result;
                if (list != null)
                {
                    list.Add(newItem);

                    // The same list, now holding the NewItem, is wrapped again in a completed task
                    // so the Children change is announced.
                    selectedFolder.Children = NotifyTaskCompletion.Create(() => Task.FromResult(list));
                }
            }
        }

        public async void TraverseTree(string path)
        {
            // The leading slash is dropped before splitting: "/a/b" gives ["a", "b"], and "/"
            // gives one empty name.
            string[] pathItems = path.Substring(1).Split('/');
            
            // Any failure while awaiting a load ends the walk silently.
            try
            {
                var children = await _rootItem.Children.Task;

                RepoItem childNode = null;
                for (int i = 0; i < pathItems.Length; i++)
                {
                    // Each name is looked up in the latest list. When the match is not a folder,
                    // or there is no match, the list stays the same and the next name is searched
                    // in it.
                    childNode = children.FirstOrDefault(c => c.Name == pathItems[i]);

                    // Expanding a matched folder and awaiting its Children makes that folder's
                    // contents the list searched for the next name.
                    if (childNode != null && childNode.Type == ResourceType.Folder)
                    {
                        childNode.IsExpanded = true;
                        children = await (childNode as DirectoryItem).Children.Task;
                    }
                }

                // Only the node found for the last name is selected: for "/a/b" that is b, and if
                // b is not found nothing is selected.
                if (childNode != null)
                {
                    childNode.IsSelected = true;
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string CreateUniqueNewFolderName(DirectoryItem parentNode)
        {
            // Names come from the loaded children only; before a successful load, null is passed
            // to GetUniqueFolderName.
            var children = parentNode.Children.Result;
            var childrenNames = children?.Select(item => item.Name).ToList();

            return RepositoryUtilities.GetUniqueFolderName(childrenNames);
        }
    }

    /// <summary>
    /// IsEnabled is false when an expansion or a new-folder edit starts, and true when it ends or
    /// is cancelled.
    /// </summary>
    public class CreateNewFolderEventArgs : EventArgs
    {
        public CreateNewFolderEventArgs(bool isEnabled)
        {
            IsEnabled = isEnabled;
        }

        public bool IsEnabled { get; private set; }
    }
}
