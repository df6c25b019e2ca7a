/*
 * Drives the page that publishes a desktop map to the server, in two runs. Selecting a folder or
 * an existing map in the repository tree sets the target path and enables the match.
 * StartDataMatch snapshots that folder's contents, loads the server's saved connections into the
 * shared matcher, reuses the named tables it can find, matches the remaining tables to connections
 * and stores the connections used. Upload reads the same snapshot to detect a map it would
 * replace, syncs the model with the chosen paths, creates the resources and gathers every refusal
 * into ServerErrors. Progress reaches the view through StatusText, which is set directly and by
 * the matcher's events; Dispose unhooks those events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using log4net;
using ObdaLor.Common;
using ObdaLor.Common.Config;
using ObdaLor.Common.Properties;
using ObdaLor.Common.Utils.Logging;
using ObdaLor.Core.Interfaces;
using ObdaLor.MiProInterOp.ObjectInfo.Maps;
using ObdaLor.ResourceViewer.Models;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.UI.Commands;
using ObdaLor.UI.DataMatch;
using ObdaLor.UI.Definitions;
using ObdaLor.UI.Interfaces;
using ObdaLor.UI.Models;
using ObdaLor.UI.Models.Data;
using ObdaLor.UI.Models.Settings;
using ObdaLor.UI.Utils;
using ObdaLor.UI.Views;

namespace ObdaLor.UI.ViewModels
{
    /// <summary>
    /// Matches the map's tables to the server's connections and named tables, then uploads the
    /// tables, layers, label sources and the map into the chosen repository folder.
    /// </summary>
    public class DataMatchViewModel : ViewModelBase, IObdaLorViewModel, IDisposable
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IAddInController _addInController;
        private readonly IMessageBoxWrapper _messageBoxWrapper;
        /// <summary>
        /// Holds the named connections used per server and the last folder uploaded to; both are
        /// read and written below.
        /// </summary>
        private readonly ApplicationConfig _config;
        private readonly DataMatchDataModel _model;
        /// <summary>
        /// Shared by the match, its status events and the connection dialog; ChangeConnection does
        /// nothing while its OrderedNamedConnections is null.
        /// </summary>
        private readonly NamedTableConnectionMatcher _matcher;
        /// <summary>
        /// Set by the tree's selection callbacks; StartDataMatch awaits its children, and
        /// CanStartDataMatch turns true only once this is set.
        /// </summary>
        private DirectoryItem _mapFolder;
        /// <summary>
        /// A snapshot taken when a match starts; Upload tests for an existing map against it rather
        /// than listing the folder again.
        /// </summary>
        private List<RepoItem> _mapFolderContents;
        private string _mapName;
        private bool _overwrite;
        private string _statusText;
        /// <summary>
        /// -1 means no row is selected until a match picks one.
        /// </summary>
        private int _selectedTableIndex = -1;
        private bool _dataMatchComplete;
        private bool _canStartDataMatch;
        private bool _canUpload;
        private bool _showTableViewRepositoryGrid;
        private bool _isCreateFolderInProgress;
        private AlertDetails _alertDetails;
        private AlertDetails _dataMatchAlertDetails;
        private AlertDetails _serverAlertDetails;

        public event ErrorOccurredEventHandler RaiseErrorEvent;

        public DataMatchViewModel(MiProMapperInfo miProMapperInfo, IAddInController addInController, IMessageBoxWrapper messageBoxWrapper)
        {
            _addInController = addInController;
            _messageBoxWrapper = messageBoxWrapper;
            // The cast throws InvalidCastException if the controller supplies an
            // IApplicationConfig that is not ApplicationConfig.
            _config = (ApplicationConfig)addInController.ApplicationConfig;
            _model = new DataMatchDataModel(miProMapperInfo);
            // Built once from the map; the match, include/exclude, connection changes and the
            // upload all work on these same display models.
            Tables = _model.GetTableConnectionDisplayModelList();
            ServerErrors = new ObservableCollection<ResultError>();
            _matcher = new NamedTableConnectionMatcher(addInController.NamedResourceHelper);
            // Unhooked in Dispose, so the matcher's events stop reaching this view model
            // afterwards.
            _matcher.MatchResultEvent += Matcher_MatchResultEvent;
            MapName = miProMapperInfo.MapAliasForPlugin;
            // AsyncCommand runs each of these one at a time; failures inside their try blocks are
            // caught here, so TaskCompleted normally carries their own bool result.
            StartDataMatchCommand = AsyncCommand.Create(StartDataMatch);
            UploadCommand = AsyncCommand.Create(Upload);
            // Goes straight to the home page; nothing already uploaded is undone.
            CancelCommand = new RelayCommand(_addInController.ShowHomePage);
            IncludeExcludeCommand = new DelegateCommand(IncludeExclude);
            ChangeConnectionCommand = new DelegateCommand(ChangeConnection);
        }

        public ObservableCollection<TableConnectionDisplayModel> Tables { get; }

        public ObservableCollection<ResultError> ServerErrors { get; }

        public AsyncCommand<bool> StartDataMatchCommand { get; }

        public AsyncCommand<bool> UploadCommand { get; }

        public ICommand CancelCommand { get; }

        public ICommand IncludeExcludeCommand { get; }

        public ICommand ChangeConnectionCommand { get; }

        public string MapName
        {
            get { return _mapName; }
            set { _mapName = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// The selected repository folder, ending with the path separator.
        /// </summary>
        public string MapParentFolder { get; private set; }

        /// <summary>
        /// With folder path Maps and separator S, MapParentFolder is Maps followed by S, and a
        /// MapName of City appends City. Before any folder is picked, MapParentFolder is null and
        /// the path is just MapName, because concatenation treats null as empty.
        /// </summary>
        public string MapFullPath => MapParentFolder + MapName;

        public bool Overwrite
        {
            get { return _overwrite; }
            set { _overwrite = value; OnPropertyChanged(); }
        }

        public string StatusText
        {
            get { return _statusText; }
            set { _statusText = value; OnPropertyChanged(); }
        }

        public int SelectedTableIndex
        {
            get { return _selectedTableIndex; }
            set { _selectedTableIndex = value; OnPropertyChanged(); }
        }

        public bool DataMatchComplete
        {
            get { return _dataMatchComplete; }
            set { _dataMatchComplete = value; OnPropertyChanged(); }
        }

        public bool CanStartDataMatch
        {
            get { return _canStartDataMatch; }
            set { _canStartDataMatch = value; OnPropertyChanged(); }
        }

        public bool CanUpload
        {
            get { return _canUpload; }
            set { _canUpload = value; OnPropertyChanged(); }
        }

        public bool ShowTableViewRepositoryGrid
        {
            get { return _showTableViewRepositoryGrid; }
            set { _showTableViewRepositoryGrid = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Folder for named tables created new; the map's folder until one is picked.
        /// </summary>
        public string TablesParentFolder { get; set; }

        public bool IsCreateFolderInProgress
        {
            get { return _isCreateFolderInProgress; }
            set { _isCreateFolderInProgress = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Alerts of the match and upload as a whole; setting it always tells the container.
        /// </summary>
        public AlertDetails AlertDetails
        {
            get { return _alertDetails; }
            set
            {
                _alertDetails = value;
                // The container is told through RaiseErrorEvent rather than PropertyChanged, and
                // assigning null to clear the alert raises it too.
                RaiseErrorEvent?.Invoke("ErrorOccurred");
            }
        }

        public AlertDetails DataMatchAlertDetails
        {
            get { return _dataMatchAlertDetails; }
            set { _dataMatchAlertDetails = value; OnPropertyChanged(); }
        }

        public AlertDetails ServerAlertDetails
        {
            get { return _serverAlertDetails; }
            set { _serverAlertDetails = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// The tree reloads a folder's contents when it is selected; they are read when the match
        /// starts.
        /// </summary>
        public void MapRepositoryBrowser_OnTreeViewItemSelected(object sender, DirectoryItem folder)
        {
            _mapFolder = folder;
            // The separator is added only when it is missing, so a path already ending with it
            // does not get a second one.
            MapParentFolder = folder.Path.EndsWith(UserSettings.SpatialServerPathSeparator) ? folder.Path : folder.Path + UserSettings.SpatialServerPathSeparator;
            OnPropertyChanged(nameof(MapParentFolder));
            CanStartDataMatch = true;
        }

        /// <summary>
        /// An existing map puts the upload in its folder under its name.
        /// </summary>
        public void MapRepositoryBrowser_OnMapResourceSelected(object sender, MapItem map)
        {
            MapRepositoryBrowser_OnTreeViewItemSelected(sender, map.Parent);
            // Set after the folder call, which leaves the name alone, so the existing map's name
            // replaces whatever the user had typed.
            MapName = map.Name;
        }

        /// <summary>
        /// Overwriting starts from the named tables of the map being replaced; otherwise named
        /// tables of the folder and then of the whole repository that use a table's data source
        /// are reused. Tables still without one are matched to a connection.
        /// </summary>
        public async Task<bool> StartDataMatch()
        {
            var helper = _addInController.NamedResourceHelper;
            var server = _addInController.ActiveConnection.Server;
            // Cleared first so that a failed or repeated match leaves upload disabled; neither
            // catch below turns these back on.
            CanUpload = false;
            DataMatchComplete = false;
            try
            {
                // The Children task is awaited, so the match waits for a load the tree may still
                // be running; ToList copies the items so later reloads don't change the snapshot.
                _mapFolderContents = (await _mapFolder.Children.Task).ToList();
                _matcher.Cleanup();
                // TotalTables is set fresh each run, while MatchedTables below is only added to,
                // by the counts from the map, folder and repository searches.
                _matcher.TotalTables = Tables.Count;
                StatusText = Resources.ExpressUI_SearchingConnections;
                // Connections remembered for this server seed the matcher before any table is
                // matched.
                await _matcher.PopulateConnections(_config.GetNamedConnectionsForServer(server));
                StatusText = Resources.ExpressUI_SearchingNamedTables;
                if (Overwrite)
                {
                    // When overwriting, the folder and repository searches are skipped; tables are
                    // taken from the named tables of the map at MapFullPath.
                    _matcher.MatchedTables += (await _model.FindNamedTablesForMap(MapFullPath, Tables, helper)).Count;
                }
                else
                {
                    if (ResourcesHelper.FolderHasNamedTables(_mapFolderContents))
                    {
                        // Only the snapshot's named tables are offered, by their repository paths.
                        var tablesInFolder = _mapFolderContents.Where(item => item.Type == ResourceType.NamedTable).Select(item => item.Path).ToList();
                        _matcher.MatchedTables += (await _model.TryToReuseNamedTablesInFolder(tablesInFolder, Tables, helper)).Count;
                    }
                    // The repository-wide search runs whether or not the folder search found any
                    // tables.
                    _matcher.MatchedTables += (await _model.TryToReuseNamedTablesInRepository(Tables, helper)).Count;
                }
                var connectionsUsed = await _matcher.MatchTables(Tables);
                // Adds the connections the tables already use, such as those of reused named
                // tables, that MatchTables didn't return. Except yields distinct items, so each is
                // added once. For example, with A, B returned and tables using B, C, C, the saved
                // list is A, B, C.
                connectionsUsed.AddRange(ResourcesHelper.NamedConnectionsAsList(Tables).Except(connectionsUsed).ToList());
                // Saved so that the next match on this server starts from these connections.
                _config.SaveNamedConnectionsForServer(connectionsUsed, server);
                StatusText = _matcher.GetMatchString(true, Overwrite);
                DataMatchComplete = true;
                SelectedTableIndex = ResourcesHelper.FindIndexToSelect(Tables);
                CanUpload = ResourcesHelper.CanUpload(Tables);
                // Null clears any earlier alert, and the container is still notified.
                AlertDetails = null;
                return true;
            }
            catch (OperationCanceledException e)
            {
                // This catch sits before the general one, as C# requires for a derived exception
                // type; a cancelled or timed-out request lands here instead of being treated as a
                // fatal error.
                Log.Error(e);
                StatusText = Resources.ExpressUI_DataMatchTimedOut;
                AlertDetails = ViewHelper.CreateErrorDetails(Resources.RequestTimeOut, Resources.RequestTimeOutDescription, Resources.DataMathTryAgain);
                return false;
            }
            catch (Exception e)
            {
                Log.Error(e);
                StatusText = Resources.ExpressUI_DataMatchFatalError;
                AlertDetails = ViewHelper.CreateErrorDetails(Resources.DataMatchFatalError, Resources.DataMathErrorMessage, Resources.DataMathTryAgain);
                return false;
            }
        }

        /// <summary>
        /// A map already in the folder is replaced only when Overwrite is set or the user agrees.
        /// Every resource the server refuses is listed in ServerErrors; when none is, the home page
        /// comes back.
        /// </summary>
        public async Task<bool> Upload()
        {
            var helper = _addInController.NamedResourceHelper;
            // Skipped when Overwrite is already on; otherwise a map at MapFullPath in the last
            // match's snapshot needs the user's Yes.
            if (!Overwrite && ResourcesHelper.IsNamedMapInFolder(MapFullPath, _mapFolderContents))
            {
                if (_messageBoxWrapper.DisplayOverWritePrompt(Resources.ExpressUI_OverwriteMap, _addInController.MainUiContainerHandle) != MessageBoxResult.Yes)
                {
                    // A refusal leaves the page as it was, with upload still enabled.
                    return false;
                }
                // Turned on so that the model below and any retry treat the upload as a
                // replacement.
                Overwrite = true;
            }

            CanUpload = false;
            // The created-resource handler only adds errors, so those from an earlier attempt are
            // cleared first.
            ServerErrors.Clear();
            StatusText = Resources.ExpressUI_Uploading;
            try
            {
                _model.DataInfoContainer.NamedMap.Overwrite = Overwrite;
                // Copies each table's chosen connection from the display models into the model
                // before the paths are resolved.
                _model.MatchTableConnections(Tables);
                // Named tables go to TablesParentFolder, or to the map's folder when none was
                // picked.
                await _model.SyncModelWithNamedMapLocation(MapFullPath, MapParentFolder, TablesParentFolder ?? MapParentFolder, MapName, new UserDataValidator(helper));
                var createResourceHelper = new CreateResourceHelper(_addInController.MiProAddinService);
                // A new helper is made for each upload, so the handler is never subscribed twice
                // to the same helper.
                createResourceHelper.ResourceCreatedEvent += CreateResourceHelper_ResourceCreatedEvent;
                var response = await createResourceHelper.CreateResource(_model.DataInfoContainer);
                // Permissions are spread from the map only when its creation reports success; a
                // missing map response skips this step.
                if (response.createMapResponse?.Success == true)
                {
                    await helper.PropagateMapPermission(_model.DataInfoContainer.NamedMap.FullPathInRepository);
                }
                // Remembered even when some resources were refused, as long as nothing threw.
                _config.SaveLastSelectedFolder(MapParentFolder);
                StatusText = string.Empty;
            }
            catch (Exception e)
            {
                Log.Error(e);
                StatusText = string.Empty;
                // The alert points to the log file, where the exception was just written.
                AlertDetails = ViewHelper.CreateErrorDetails(Resources.ExpressUI_Server_Error_Occurred, string.Format(Resources.ExpressUI_Consult_Log, LoggingUtilities.GetLogFileName()));
                return false;
            }

            // Refused resources keep the page open with ServerErrors listed; only an upload with
            // no refusals returns home.
            if (ServerErrors.Count > 0)
            {
                return false;
            }
            _addInController.ShowHomePage();
            return true;
        }

        public void Dispose()
        {
            _matcher.MatchResultEvent -= Matcher_MatchResultEvent;
            _matcher.Cleanup();
            // UserSettings is static, so CleanUp acts on shared settings rather than on this
            // instance.
            UserSettings.CleanUp();
        }

        private void Matcher_MatchResultEvent(object sender, TableMatchEventArgs e)
        {
            StatusText = e.MatchString;
        }

        /// <summary>
        /// The label layer is reported with no response when none of its sources was sent.
        /// </summary>
        private void CreateResourceHelper_ResourceCreatedEvent(object sender, ResourceCreatedEventArgs e)
        {
            // Only an explicit false counts as a refusal; the resource name may be null when the
            // reply carries none.
            if (e.Response?.Success == false)
            {
                ServerErrors.Add(new ResultError
                {
                    ResourceName = e.Response.Response?.name,
                    AlertDetails = ViewHelper.CreateErrorDetails(e.Response, e.IntendedType)
                });
            }
        }

        /// <summary>
        /// The parameter is the view's include/exclude button and the selected table.
        /// </summary>
        private void IncludeExclude(object parameter)
        {
            // Anything other than an array is ignored; an array whose items aren't a Button and a
            // TableConnectionDisplayModel makes the casts throw.
            var parameters = parameter as object[];
            if (parameters == null) return;
            var table = (TableConnectionDisplayModel)parameters[1];
            table.UserExcluded = !table.UserExcluded;
            ((Button)parameters[0]).Content = ViewHelper.IncludeExcludeCaption(table.UserExcluded);
            // Including or excluding a table can change whether upload is allowed.
            CanUpload = ResourcesHelper.CanUpload(Tables);
        }

        private void ChangeConnection(object parameter)
        {
            var table = parameter as TableConnectionDisplayModel;
            // No dialog opens until the matcher's ordered connections are available.
            if (table == null || _matcher.OrderedNamedConnections == null) return;
            // ShowDialog returns a nullable bool; only true, an accepted dialog, rechecks upload,
            // and any other close leaves the state as it is.
            if (new ConnectionsBrowserDialog(_matcher, table).ShowDialog() == true)
            {
                CanUpload = ResourcesHelper.CanUpload(Tables);
            }
        }
    }
}
