/*
 * Hosts the repository tree and the inline editor for naming a new folder. The constructor
 * installs a ResourceRepoViewModel as DataContext, and SetAddInController passes it either a list
 * of resource types or a show-all flag before building the root. Key and focus handlers on the
 * name textbox commit or cancel the placeholder NewItem through the view model. Expansions are
 * counted, so OnCreateNewFolder subscribers get false when a load starts and true when the count
 * of pending loads falls back to zero.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ObdaLor.Core.Interfaces;
using ObdaLor.ResourceViewer.Models;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.ResourceViewer
{
    public partial class ResourceRepoTreeView : TreeView
    {
        /// <summary>
        /// Counts expansions whose child load is still being awaited; the true event is raised only
        /// when it returns to zero, so overlapping expansions produce one re-enable.
        /// </summary>
        private int _expanderCount;
        public event EventHandler<CreateNewFolderEventArgs> OnCreateNewFolder;
        public event EventHandler<MouseButtonEventArgs> OnItemDoubleClick;
        
        public ResourceRepoTreeView()
        {
            ResourceRepoViewModel vm = new ResourceRepoViewModel();
            DataContext = vm;

            this.InitializeComponent();
            _expanderCount = 0;
        }

        /// <summary>
        /// Passing a resource type list makes ShowAllItems false in the view model.
        /// </summary>
        public void SetAddInController(IAddInController addin, List<ResourceType> resourceTypes)
        {
            ResourceRepoViewModel viewModel = DataContext as ResourceRepoViewModel;

            if (viewModel != null)
            {
                viewModel.Initialize(addin, resourceTypes);
                viewModel.UpdateRoot();
            }
        }

        /// <summary>
        /// Both overloads do nothing when DataContext is not a ResourceRepoViewModel.
        /// </summary>
        public void SetAddInController(IAddInController addin, bool showAllItems = false)
        {
            ResourceRepoViewModel viewModel = DataContext as ResourceRepoViewModel;

            if (viewModel != null)
            {
                viewModel.Initialize(addin, showAllItems);
                viewModel.UpdateRoot();
            }
        }

        public void AddNewTreeNode(DirectoryItem selectedFolder)
        {
            ResourceRepoViewModel viewModel = DataContext as ResourceRepoViewModel;
            
            viewModel?.AddNewTreeNode(selectedFolder, OnCreateNewFolder);
        }

        /// <summary>
        /// Escape removes the placeholder; Return and Tab are handled separately, on key up.
        /// </summary>
        private void NewItemTextbox_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                CancelCreateFolder(sender);
            }
        }

        private void NewItemTextbox_OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                CreateFolder(sender);
            }
        }

        /// <summary>
        /// Selecting the whole suggested name lets the first keystroke replace it.
        /// </summary>
        private void NewItemTextbox_OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            (sender as TextBox)?.SelectAll();
        }

        /// <summary>
        /// Leaving the textbox commits the name in the same way as Return or Tab.
        /// </summary>
        private void NewItemTextbox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            CreateFolder(sender);
        }

        private async void CreateFolder(object sender)
        {
            if (sender is TextBox textbox && textbox.DataContext is NewItem newItem)
            {
                // A NewItem with no Created task and no Error starts creation. Once
                // NewFolderOnNameSet has set Created, any later call for the same item takes the
                // cancel branch and removes the placeholder, as does any Error text.
                if (newItem.Created == null && string.IsNullOrEmpty(newItem.Error))
                {
                    // Created is assigned before NewFolderOnNameSet first awaits, so a follow-up
                    // call already sees it set.
                    Task createTask = (DataContext as ResourceRepoViewModel)?.NewFolderOnNameSet(newItem, OnCreateNewFolder);
                    if (createTask != null)
                    {
                        await createTask;
                    }
                }
                else
                {
                    // cancel the new item creation
                    CancelCreateFolder(sender);
                }
            }
        }

        /// <summary>
        /// The placeholder is removed from its own parent folder, or else from the selected
        /// folder.
        /// </summary>
        private void CancelCreateFolder(object sender)
        {
            // When there is neither a NewItem parent nor a selected DirectoryItem, nothing is
            // cancelled.
            var parentFolder = ((sender as FrameworkElement)?.DataContext as NewItem)?.Parent ?? SelectedItem as DirectoryItem;
            if (parentFolder != null)
            {
                (DataContext as ResourceRepoViewModel)?.CancelNewFolderCreation(parentFolder, OnCreateNewFolder);
            }
        }

        private async void OnExpandedEventHandler(object sender, RoutedEventArgs e)
        {
            // Marking the routed Expanded event as handled keeps it from reaching handlers on
            // ancestor elements that do not ask for handled events, so one expansion is counted
            // once.
            e.Handled = true;

            if (sender is TreeViewItem item)
            {
                // The false event is raised and the counter incremented for every TreeViewItem,
                // before its DataContext type is checked.
                OnCreateNewFolder?.Invoke(this, new CreateNewFolderEventArgs(false));
                _expanderCount++;

                if (item.DataContext is DirectoryItem childItem)
                {
                    try
                    {
                        // Load failures are swallowed; the finally block still decrements the
                        // counter and raises true once no loads remain.
                        await childItem.Children.Task;
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        _expanderCount--;

                        if (_expanderCount == 0)
                        {
                            OnCreateNewFolder?.Invoke(this, new CreateNewFolderEventArgs(true));
                        }
                    }
                }
            }
        }

        private void OnItemMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OnItemDoubleClick?.Invoke(sender, e);
        }
    }
}
