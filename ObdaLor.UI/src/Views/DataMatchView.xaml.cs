/*
 * Code-behind for a WPF view that matches a map against server tables. It creates a
 * DataMatchViewModel and uses it as the DataContext. It wires two repository trees: one for
 * picking a map or folder, and one for picking the folder that tables go into. Selections in the
 * results grid and the server error list become alert details, grid visibility and keyboard focus
 * on the view model. Selecting in the first tree resets DataMatchComplete and CanStartDataMatch
 * before the item goes to the view model, and the results grid only shows details once
 * DataMatchComplete is true again. On load the root folder is expanded and the tree walks to the
 * last folder stored in ApplicationConfig.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ObdaLor.Common.Config;
using ObdaLor.Common.Utils;
using ObdaLor.Core.Interfaces;
using ObdaLor.MiProInterOp.ObjectInfo.Maps;
using ObdaLor.ResourceViewer;
using ObdaLor.ResourceViewer.Models;
using ObdaLor.UI.DataMatch;
using ObdaLor.UI.Models;
using ObdaLor.UI.Utils;
using ObdaLor.UI.ViewModels;
using Item = ObdaLor.ResourceViewer.Models.Item;

namespace ObdaLor.UI.Views
{
    /// <summary>
    /// Interaction logic for DataMatchView.xaml
    /// </summary>
    public partial class DataMatchView : IDisposable
    {
        /// <summary>
        /// Shared by every handler; it is created once in the constructor and disposed in Dispose.
        /// </summary>
        private readonly DataMatchViewModel _dataMatchViewModel;
        /// <summary>
        /// Read only in DataMatchView_OnLoaded to restore the last selected folder; Loaded fires
        /// after the constructor has assigned it.
        /// </summary>
        private ApplicationConfig _config;

        public DataMatchView(MiProMapperInfo miProMapperInfo, IAddInController addInController)
        {
            _dataMatchViewModel = new DataMatchViewModel(miProMapperInfo, addInController, new MessageBoxWrapper());
            // Set before InitializeComponent so the bindings built from XAML find the view model
            // already in place.
            DataContext = _dataMatchViewModel;
            InitializeComponent();
            DataMatchResults.Loaded += (s, e) => 
                DataMatchResults.Columns.ToList().ForEach(column =>
                {
                    // sizes the column widths to the contents of the cells and then stop autosizing
                    column.MinWidth = column.ActualWidth;
                    // The measured width becomes the floor, and the equal star width shares any
                    // extra space among the columns as the grid grows.
                    column.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
                });
            // Both trees report folder creation through the same handler, which toggles
            // IsCreateFolderInProgress.
            RepoTreeView.SetAddInController(addInController, false);
            RepoTreeView.OnCreateNewFolder += RepoTreeView_OnCreateNewFolder;
            TableRepoTreeView.SetAddInController(addInController, false);
            TableRepoTreeView.OnCreateNewFolder += RepoTreeView_OnCreateNewFolder;
            // ReSharper disable once HeapView.BoxingAllocation
            _config = (ApplicationConfig)addInController.ApplicationConfig;
        }

        /// <summary>
        /// Only the first selected item is used, and only after the match is complete; in any other
        /// case the alert details are cleared. Four cases follow: a missing table shows error
        /// details and hides the repository grid; a connection from samples sets up the
        /// include/exclude button; an existing table without a named table shows the repository
        /// grid; anything else clears the details.
        /// </summary>
        private void DataMatchGrid_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataMatchResults?.SelectedItems.Count > 0 && _dataMatchViewModel.DataMatchComplete)
            {
                var selectedItem = DataMatchResults.SelectedItems[0];  
                // The row container is looked up by SelectedIndex and made its own focus scope, so
                // keyboard focus stays on the selected row.
                var selectedRow = (DataGridRow)DataMatchResults.ItemContainerGenerator.ContainerFromIndex(DataMatchResults.SelectedIndex);
                FocusManager.SetIsFocusScope(selectedRow, true);
                FocusManager.SetFocusedElement(selectedRow, selectedRow);

                // TableExistsOnServer is compared with != true, so null counts as missing: null or
                // false together with NamedTableExistsOnServer false takes this branch.
                if (selectedItem is TableConnectionDisplayModel errorData &&
                    errorData.TableExistsOnServer != true && !errorData.NamedTableExistsOnServer)
                {
                    _dataMatchViewModel.DataMatchAlertDetails = ViewHelper.CreateErrorDetails(errorData);
                    _dataMatchViewModel.ShowTableViewRepositoryGrid = false;
                }
                else if (selectedItem is TableConnectionDisplayModel tableData && tableData.ServerConnection != null &&
                    ViewHelper.IsConnectionFromSamples(tableData.ServerConnection))
                {
                    // The command receives both the button and the row, and the caption follows
                    // the row's current UserExcluded state.
                    var parmsList = new object[2] {IncludeExcludeButton, tableData};
                    IncludeExcludeButton.Content = ViewHelper.IncludeExcludeCaption(tableData.UserExcluded);
                    IncludeExcludeButton.CommandParameter = parmsList;
                    _dataMatchViewModel.DataMatchAlertDetails = ViewHelper.CreateInfoDetails(tableData);
                }
                else if (selectedItem is TableConnectionDisplayModel data &&
                         data.TableExistsOnServer == true && !data.NamedTableExistsOnServer)
                {
                    _dataMatchViewModel.DataMatchAlertDetails = null;
                    _dataMatchViewModel.ShowTableViewRepositoryGrid = true;
                }
                else
                {
                    _dataMatchViewModel.DataMatchAlertDetails = null;
                }
            }
            else
            {
                _dataMatchViewModel.DataMatchAlertDetails = null;
            }
        }

        /// <summary>
        /// If a folder is selected, the new node goes inside it, but only when its Children task
        /// has not faulted. If a non-folder item is selected, the node goes to that item's parent.
        /// With nothing selected, nothing happens.
        /// </summary>
        private void CreateFolder_OnClick(object sender, RoutedEventArgs e)
        {
            if (RepoTreeView.SelectedItem is RepoItem selectedItem)
            {
                if (selectedItem is DirectoryItem selectedFolder)
                {
                    if (!(selectedFolder.Children).IsFaulted)
                    {
                        RepoTreeView.AddNewTreeNode(selectedFolder);
                    }
                }
                else
                {
                    RepoTreeView.AddNewTreeNode(selectedItem.Parent);
                }
            }
        }

        /// <summary>
        /// Same rules as CreateFolder_OnClick, applied to the table tree.
        /// </summary>
        private void CreateTableFolder_OnClick(object sender, RoutedEventArgs e)
        {
            if (TableRepoTreeView.SelectedItem is RepoItem selectedItem)
            {
                if (selectedItem is DirectoryItem selectedFolder)
                {
                    if (!(selectedFolder.Children).IsFaulted)
                    {
                        TableRepoTreeView.AddNewTreeNode(selectedFolder);
                    }
                }
                else
                {
                    TableRepoTreeView.AddNewTreeNode(selectedItem.Parent);
                }
            }
        }

        // ReSharper disable once RedundantNameQualifier
        public void Dispose()
        {
            _dataMatchViewModel?.Dispose();
        }

        /// <summary>
        /// Until Tag is set, each selection change subscribes to the generator's StatusChanged so
        /// the selected item can be focused once its container exists. A selected item that is not
        /// a ResultError gives null details.
        /// </summary>
        private void ServerErrorListBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ServerErrorListBox.Tag == null)
            {
                ServerErrorListBox.ItemContainerGenerator.StatusChanged += OnGeneratorStatusChanged;
            }
            if (ServerErrorListBox?.SelectedItems.Count > 0)
            {
                // ReSharper disable once HeapView.BoxingAllocation
                var selectedItem = ServerErrorListBox.SelectedItems[0] as ResultError;
                _dataMatchViewModel.ServerAlertDetails = selectedItem?.AlertDetails;
            }
            else
            {
                _dataMatchViewModel.ServerAlertDetails = null;
            }
        }

        private void OnGeneratorStatusChanged(object sender, EventArgs e)
        {
            var myGenerator = sender as ItemContainerGenerator;
            if (myGenerator != null &&
                myGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
            {
                // Unsubscribing here and then setting Tag to true makes the focus step run once
                // and stops further subscriptions.
                ServerErrorListBox.ItemContainerGenerator.StatusChanged -= OnGeneratorStatusChanged;
                // ReSharper disable once HeapView.BoxingAllocation
                var myListBoxItem =
                    (ListBoxItem) ServerErrorListBox.ItemContainerGenerator.ContainerFromIndex(
                        ServerErrorListBox.SelectedIndex);
                myListBoxItem?.Focus();
                ServerErrorListBox.Tag = true;
            }
        }

        /// <summary>
        /// Any selection first disables the match. Folders and map items are each forwarded to the
        /// view model; other RepoItem types only reset the flags.
        /// </summary>
        private void RepoTreeView_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            _dataMatchViewModel.DataMatchComplete = false;
            _dataMatchViewModel.CanStartDataMatch = false;
            if (RepoTreeView.SelectedItem is RepoItem selectedItem)
            {
                if (selectedItem is DirectoryItem selectedFolder)
                {
                    _dataMatchViewModel?.MapRepositoryBrowser_OnTreeViewItemSelected(sender, selectedFolder);
                }
                if (selectedItem is MapItem mapItem)
                {
                    _dataMatchViewModel?.MapRepositoryBrowser_OnMapResourceSelected(sender, mapItem);
                }
            }
        }

        private void TableRepoTreeView_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (TableRepoTreeView.SelectedItem is RepoItem selectedItem)
            {
                if (selectedItem is DirectoryItem tableFolder)
                {
                    // The folder path is normalised to start and end with a slash: "Data/Tables"
                    // becomes "Data/Tables/" and then "/Data/Tables/", while "/" stays "/".
                    _dataMatchViewModel.TablesParentFolder = tableFolder.Path;

                    _dataMatchViewModel.TablesParentFolder = _dataMatchViewModel.TablesParentFolder.EndsWith("/")
                        ? _dataMatchViewModel.TablesParentFolder
                        : _dataMatchViewModel.TablesParentFolder + "/";
                    _dataMatchViewModel.TablesParentFolder = _dataMatchViewModel.TablesParentFolder.StartsWith("/")
                        ? _dataMatchViewModel.TablesParentFolder
                        : "/" + _dataMatchViewModel.TablesParentFolder;
                }
            }
        }

        private void RepoTreeView_OnCreateNewFolder(object sender, CreateNewFolderEventArgs e)
        {
            // The event's IsEnabled is false while a folder is being created, so the flag is its
            // inverse.
            _dataMatchViewModel.IsCreateFolderInProgress = !e.IsEnabled;
        }

        private void DataMatchView_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Requires the tree's DataContext to be a ResourceRepoViewModel whose first root item
            // is a DirectoryItem. An empty stored folder skips the traversal.
            var dataContext = RepoTreeView.DataContext as ResourceRepoViewModel;
            // ReSharper disable once PossibleNullReferenceException
            (dataContext.RepoItems[0] as DirectoryItem).IsExpanded = true;
            var lastFolder = _config.GetLastSelectedFolder();
            if (lastFolder.Length > 0)
            {
                dataContext.TraverseTree(lastFolder);
            }
        }

        /// <summary>
        /// The button's row is selected first so the command runs with that row current. The
        /// command is still executed when the DataContext is not a TableConnectionDisplayModel.
        /// </summary>
        private void ChangeConnection_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var changeButton = (Button) sender;
            var data = changeButton.DataContext as TableConnectionDisplayModel;
            if (data != null)
            {
                DataMatchResults.SelectedIndex = DataMatchResults.Items.IndexOf(data);
            }

            changeButton.Command.Execute(changeButton.CommandParameter);
        }

        /// <summary>
        /// Selecting the row on preview makes it current before the check box handles the click.
        /// </summary>
        private void CheckBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var clickedControl = sender as CheckBox;
            if (clickedControl?.DataContext is TableConnectionDisplayModel data)
            {
                DataMatchResults.SelectedIndex = DataMatchResults.Items.IndexOf(data);
            }
        }
    }
}
