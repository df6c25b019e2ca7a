/*
 * Wires the add-in into the host's user interface. ContextMenusManager places command items on the
 * host's context menus and records each control under its menu id, so Dispose can remove the items
 * and dispose their controllers. MapperContextMenuController supplies the commands those items
 * run: it captures the selected map window and opens the upload wizard, sending the user through a
 * sign-in dialog first when no one is authenticated. BackStageController adds a section to the
 * backstage add-in tab and a preferences button to the options tab, and removes both again in
 * Unload. ContextMenusManager needs Initialize before AddContextMenu.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using log4net;

using MapInfo.Types;

using ObdaLor.Common.Properties;
using ObdaLor.Common.Utils;
using ObdaLor.UI.Commands;

namespace ObdaLor.Controllers
{
    /// <summary>
    /// Owns the context-menu controls it creates and the controllers behind them; disposing the
    /// manager removes the controls from the host menus and disposes each recorded controller.
    /// </summary>
    public class ContextMenusManager : IDisposable
    {
        /// <summary>
        /// Every control this manager placed, grouped by the menu it went into, so Dispose can look
        /// up each menu again and remove its controls.
        /// </summary>
        private readonly Dictionary<ContextMenuId, List<IMapInfoControl>> _internalDictionary = new Dictionary<ContextMenuId, List<IMapInfoControl>>();
        /// <summary>
        /// Each controller appears once, however many menu items use it, so Dispose disposes it
        /// only once.
        /// </summary>
        private readonly List<IContextMenuController> _contextMenuControllers = new List<IContextMenuController>();

        /// <summary>
        /// Stays null until Initialize runs, and IsInitialized reads that as the not-ready state.
        /// </summary>
        private IMapInfoPro _mapInfoApplication;
        private bool _disposed;

        public void Initialize(IMapInfoPro mapInfoApplication)
        {
            if (mapInfoApplication == null)
            {
                throw new ArgumentNullException(nameof(mapInfoApplication));
            }
            _mapInfoApplication = mapInfoApplication;
        }

        public bool IsInitialized()
        {
            return _mapInfoApplication != null;
        }

        /// <summary>
        /// Guards every public operation that touches the host application; without it a call made
        /// before Initialize would fail on a null reference instead of this message.
        /// </summary>
        private void VerifyInitialized()
        {
            if (!IsInitialized())
            {
                throw new Exception("ContextMenusManager is Not initialized.");
            }
        }

        /// <summary>
        /// Creates one item in the requested menu, wired to the controller's
        /// ContextMenuRelayCommand, and a second item in the map window menu, wired to
        /// MapContextMenuRelayCommand. Both items share the same name and caption. If contextMenuId
        /// is itself ContextMenuId.MapWindow, that menu receives both items and both are recorded
        /// under the same key.
        /// </summary>
        public void AddContextMenu(IContextMenuController contextMenuController, ContextMenuId contextMenuId, string name, string caption, ControlType controlType)
        {
            VerifyInitialized();
            if (contextMenuController == null || string.IsNullOrEmpty(name) || string.IsNullOrEmpty(caption))
            {
                throw new ArgumentNullException(nameof(contextMenuController));
            }

            // A null menu skips only this half, and the map window item is still added below.
            var contextMenu = _mapInfoApplication.ContextMenus.GetContextMenu(contextMenuId);

            if (contextMenu != null)
            {
                var mapInfoControl = contextMenu.Controls.Create(name, caption, controlType);
                // Only menu-item controls carry a command, icon and tooltip; any other control
                // type is added and recorded without them.
                var contextMenuItem = mapInfoControl as IContextMenuMenuItem;
                if (contextMenuItem != null)
                {
                    contextMenuItem.Command = CommandAdapters.ViewToContractAdapter(contextMenuController.ContextMenuRelayCommand);
                    contextMenuItem.SmallIcon = PluginUtilities.PathToUri(PluginUtilities.GetPluginIcon());
                    contextMenuItem.ToolTip = new MapInfoRibbonToolTip
                    { ToolTipText = Resources.ContextMenuItem_ToolTip_Text, ShowSimpleToolTip = true };
                }
                contextMenu.Controls.Add(mapInfoControl);
                // The control is recorded only after it has been added, so the dictionary lists
                // just the controls that are really in a menu.
                StoreContextMenuInfos(contextMenuController, contextMenuId, mapInfoControl);
            }

            // This item goes into the map window menu whatever contextMenuId is, and it uses the
            // map-specific command, which has its own CanExecute check.
            var mapContextMenu = _mapInfoApplication.ContextMenus.GetContextMenu(ContextMenuId.MapWindow);
            if (mapContextMenu != null)
            {
                var mapContextMenuControl = mapContextMenu.Controls.Create(name, caption, controlType);
                var mapContextMenuItem = mapContextMenuControl as IContextMenuMenuItem;
                if (mapContextMenuItem != null)
                {
                    mapContextMenuItem.Command = CommandAdapters.ViewToContractAdapter(contextMenuController.MapContextMenuRelayCommand);
                    mapContextMenuItem.SmallIcon = PluginUtilities.PathToUri(PluginUtilities.GetPluginIcon());
                    mapContextMenuItem.ToolTip = new MapInfoRibbonToolTip { ToolTipText = Resources.ContextMenuItem_ToolTip_Text, ShowSimpleToolTip = true };
                }
                mapContextMenu.Controls.Add(mapContextMenuControl);
                StoreContextMenuInfos(contextMenuController, ContextMenuId.MapWindow,mapContextMenuControl);
            }
        }

        /// <summary>
        /// Records a controller and a control for cleanup. The first control stored for a menu id
        /// creates that id's list, and later ones are appended to it.
        /// </summary>
        private void StoreContextMenuInfos(IContextMenuController contextMenuController, ContextMenuId contextMenuId, IMapInfoControl mapInfoControl)
        {
            // Needed because AddContextMenu calls this twice with the same controller, once for
            // each menu.
            if (!_contextMenuControllers.Contains(contextMenuController))
            {
                _contextMenuControllers.Add(contextMenuController);
            }

            if (_internalDictionary.ContainsKey(contextMenuId))
            {
                _internalDictionary[contextMenuId].Add(mapInfoControl);
            }
            else
            {
                var controlList = new List<IMapInfoControl> { mapInfoControl };
                _internalDictionary.Add(contextMenuId, controlList);
            }
        }

        /// <summary>
        /// The finalizer passes false, so no host menus or controllers are touched during garbage
        /// collection; it only marks the object disposed.
        /// </summary>
        ~ContextMenusManager()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes repeat calls do nothing. Controls are removed from their menus
        /// before the controllers that run their commands are disposed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    foreach (var id in _internalDictionary.Keys)
                    {
                        foreach (var ctrl in _internalDictionary[id])
                        {
                            _mapInfoApplication.ContextMenus.GetContextMenu(id).Controls.Remove(ctrl);
                        }
                    }
                    // The dictionary is cleared only after every control has been removed from its
                    // menu.
                    _internalDictionary.Clear();
                    foreach (var contextMenuController in _contextMenuControllers)
                    {
                        contextMenuController.Dispose();
                    }
                }
                _disposed = true;
            }
        }
    }

    /// <summary>
    /// Backs the context menu items with two commands that share Execute. The layer-list command is
    /// enabled when exactly one item is selected in the layer control, and the map window command
    /// is enabled when the front document window is a map. Execute captures the selected map, then
    /// opens the upload wizard at once or after a sign-in.
    /// </summary>
    class MapperContextMenuController : IContextMenuController
    {

        #region Class Member Variables

        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Set by each Execute and read later by the wizard, possibly from the connect handler, so
        /// it holds the map that was selected when the command last ran.
        /// </summary>
        private MiProInterOp.ObjectInfo.Maps.MiProMapperInfo _miProMapperInfo;
        /// <summary>
        /// True while the one-shot connect handler is attached; this stops repeated Execute calls
        /// from attaching it twice and tells Dispose whether to detach it.
        /// </summary>
        private bool _isSubscribedToConnect;
        private IMapInfoPro _miPro;
        private bool _disposed;
        #endregion // Class Member Variables

        #region Constructor

        public MapperContextMenuController(ObdaLorAddInController addinController, IMapInfoPro mapInfoProApplication)
        {
            _isSubscribedToConnect = false;
            AddInController = addinController;
            _miPro = mapInfoProApplication;
            // The same Execute serves both menus; only the enablement test differs.
            ContextMenuRelayCommand = new RelayCommand(Execute, CanExecute);
            MapContextMenuRelayCommand = new RelayCommand(Execute, MapContextCanExecute);
        }

        #endregion

        #region Mapper Uploader

        /// <summary>
        /// Passes null when the captured map is not wanted, which opens the wizard without a map.
        /// </summary>
        private void ExecuteMapperUploaderWizard(bool useCapturedMap)
        {
            AddInController.ShowMapUploaderWizard(useCapturedMap ? _miProMapperInfo : null);
        }

        #endregion

        public ObdaLorAddInController AddInController { get; set; }

        #region ContextMenuRelayCommand
        public RelayCommand ContextMenuRelayCommand { get; set; }

        public RelayCommand MapContextMenuRelayCommand { get; set; }

        /// <summary>
        /// The map is captured before the authentication check, so the same map reaches the wizard
        /// whether it opens now or from the connect handler once the user signs in.
        /// </summary>
        public void Execute()
        {
            //Get the selected map window and process it to create the mapper
            var windowAlias = MiProInterOp.MiProMapInterop.GetSelectedMapWindowAlias();
            var windowId = MiProInterOp.MiProMapInterop.GetSelectedMapWindowId();
            Log.Info(Common.Utils.Logging.LoggingStrings.L1004 + windowAlias);
            // The flag is the negation of the config value.
            var useScale = !AddInController.ApplicationConfig.IsUsingZoomVisibilityConstraint();
            var notSupportedInfos = new MiProInterOp.ObjectInfo.Maps.MiProMapperNotSupportedInfos(Log);
            _miProMapperInfo = new MiProInterOp.ObjectInfo.Maps.MiProMapperInfo(
                windowId, notSupportedInfos, useScale,false);

            // When already signed in, the wizard opens straight away and no handler is attached.
            if (SpectrumSpatialInterop.SpectrumUser.Instance.IsAuthenticated)
            {
                ExecuteMapperUploaderWizard(true);
                return;
            }
            // if not authenticated
            if (!_isSubscribedToConnect)
            {
                // The handler detaches itself when it runs, and this flag is cleared at the same
                // moment, so a later Execute can attach it again.
                AddInController.ConnectPageView.ConnectPageViewModel.OnConnectedEvent += ConnectPageViewModel_OnConnectedEvent;
                _isSubscribedToConnect = true;
            }
            //  show dialog and Load Upload page after authentication from AuthServer
            AddInController.ShowConnectionDialog();
        }

        /// <summary>
        /// Writes one layer description of the given map to an XML file in a folder three levels
        /// above the running assembly's directory.
        /// </summary>
        public void Serialize(MiProInterOp.ObjectInfo.Maps.MiProMapperInfo miProMapperInfo)
        {
            //Check of the layer is numbered layer, tile layer, contour layer
            var isLabelLayer = false;
            var isNestedLayerGroup = false;
            var labelMode = "";
            MiProInterOp.ObjectInfo.Layers.MiProLayerInfo mapperLayerInfo = null;
            // The single-layer description is taken only when the map has exactly one layer;
            // otherwise mapperLayerInfo stays null and null is what gets serialized.
            if (miProMapperInfo.LayerInfos.Count == 1)
            {
                mapperLayerInfo = miProMapperInfo.LayerInfos[0];
            }

            // Find The Directory where AddIn is located and store the Serialized item under Tests Directory
            var folderLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (folderLocation != null)
            {
                // goBack 3 Directory To Find Tests directory
                var projectFolderLocation = FileUtilities.GetParentDirectory( folderLocation, 3 );
                // The path ends in a separator, so Path.Combine below appends the file name
                // directly inside Tests/TestingUtils/Serialized/Layers.
                var testFolderLocation = Path.Combine( projectFolderLocation, "Tests" + Path.DirectorySeparatorChar + 
                    "TestingUtils" + Path.DirectorySeparatorChar +
                    "Serialized" + Path.DirectorySeparatorChar +
                    "Layers" + Path.DirectorySeparatorChar);

                var fileName =
                    String.IsNullOrEmpty(labelMode) ?
                    string.Format("{0}.xml", miProMapperInfo.MapAlias) :
                    string.Format("{0}_{1}.xml", labelMode, miProMapperInfo.MapAlias);

                // File.Create replaces any existing file of the same name, so a second run for the
                // same map alias overwrites the first.
                using (var fileStream = File.Create(Path.Combine(testFolderLocation, fileName)))
                {
                    if (isNestedLayerGroup)
                    {
                        new XSerializer.XmlSerializer<List<MiProInterOp.ObjectInfo.Layers.MiProGroupLayerInfo>>()
                            .Serialize(fileStream, miProMapperInfo.NestedGroupLayerInfos);
                    }
                    else if (isLabelLayer)
                    {
                        new XSerializer.XmlSerializer<MiProInterOp.ObjectInfo.Layers.MiProLabelLayer>()
                            .Serialize(fileStream, miProMapperInfo.LabelLayer);
                    }
                    else
                    {
                        new XSerializer.XmlSerializer<MiProInterOp.ObjectInfo.Layers.MiProLayerInfo>()
                            .Serialize(fileStream, mapperLayerInfo);
                    }
                }
            }
        }

        /// <summary>
        /// This is a one-shot handler. It unsubscribes after the first event. When connected is false, the
        /// wizard opens without the captured map.
        /// </summary>
        private void ConnectPageViewModel_OnConnectedEvent(object source, bool connected)
        {
            // The wizard gets the map captured by the last Execute only when the connection
            // succeeded.
            ExecuteMapperUploaderWizard(connected);
            AddInController.ConnectPageView.ConnectPageViewModel.OnConnectedEvent -= ConnectPageViewModel_OnConnectedEvent;
            _isSubscribedToConnect = false;
        }

        /// <summary>
        /// Exactly one selected item is required; zero or several items disable the command.
        /// </summary>
        public bool CanExecute() => MiProInterOp.MiProLayerInterop.GetNumSelectedItemsOnLayerControl() == 1;

        /// <summary>
        /// If the docking manager or the front window is null, the null-conditional chain yields
        /// null, which is not equal to MapWindow, so the command is disabled.
        /// </summary>
        public bool MapContextCanExecute() => _miPro.DockingManager?.FrontDocumentWindow?.WindowType == WindowType.MapWindow;
        #endregion

        #region IDisposable Support

        ~MapperContextMenuController()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // The handler is detached only on an explicit Dispose; the finalizer path
                    // leaves the event alone.
                    if (_isSubscribedToConnect)
                    {
                        AddInController.ConnectPageView.ConnectPageViewModel.OnConnectedEvent -=
                            ConnectPageViewModel_OnConnectedEvent;
                        _isSubscribedToConnect = false;
                    }
                }
                _disposed = true;
            }
        }
        #endregion
    }

    /// <summary>
    /// Keeps references to the two backstage controls it creates, because Unload needs those same
    /// objects to remove them.
    /// </summary>
    public class BackStageController
    {
        private IRibbonBackStage _backStage;
        private IRibbonCustomControl _addInTabEntry;
        private IRibbonButtonControl _addInOptionPreferences;
        /// <summary>
        /// Used as the control name for the add-in tab entry.
        /// </summary>
        private const string BACKSTAGE_KEY = "MapUploaderSection";
        /// <summary>
        /// Passed as both option keys when adding and as the key when removing, so the add and
        /// remove calls must keep using this same value.
        /// </summary>
        private const string BACKSTAGE_OPTIONS_KEY = "MapUploaderPreferences";
        private ObdaLorAddIn _addin;


        public BackStageController(ObdaLorAddIn addin, IMapInfoPro mapInfoApplication)
        {
            _addin = addin;
            _backStage = mapInfoApplication.BackStage;
        }

        /// <summary>
        /// Each tab is handled separately: a missing add-in tab still lets the options button be
        /// added, and the reverse is also true.
        /// </summary>
        public void SetupBackstage()
        {
            var addInBackstageTab = _backStage.GetBackStageTab(BackStageTabs.AddIn);
            if (addInBackstageTab != null)
            {
                _addInTabEntry =
                   addInBackstageTab.Controls.Add
                       (BACKSTAGE_KEY, Resources.ApplicationName, ControlType.RibbonCustomControl)
                       as IRibbonCustomControl;
                if (_addInTabEntry != null)
                {
                    // The WPF section is turned into a contract and wrapped in
                    // NativeHandleContractInsulator before the host receives it as content.
                    _addInTabEntry.SetContent(new NativeHandleContractInsulator(
                        System.AddIn.Pipeline.FrameworkElementAdapters.ViewToContractAdapter(
                            new Backstage.MapUploaderSection(_addin))));
                }
            }
            var addInOptionPreferences = _backStage.GetBackStageOptionTab();
            if (addInOptionPreferences != null)
            {
                // Add MapperUploader Preferences
                _addInOptionPreferences =
                    addInOptionPreferences.AddOption
                        (BACKSTAGE_OPTIONS_KEY, BACKSTAGE_OPTIONS_KEY,
                            Resources.PreferencesLabel, Resources.ApplicationName,
                            ControlType.RibbonButton) as IRibbonButtonControl;

                if (_addInOptionPreferences != null)
                {
                    _addInOptionPreferences.IsLarge = false;
                    _addInOptionPreferences.ToolTip = new MapInfoRibbonToolTip
                    {
                        ToolTipDescription = Resources.PreferencesMapUploader,
                        ToolTipText = Resources.PreferencesToolTip
                    };
                    _addInOptionPreferences.SmallIcon =
                        new Uri(PluginUtilities.GetPluginIcon());
                    // The button's command opens the servers dialog on the add-in object passed to
                    // the constructor.
                    _addInOptionPreferences.Command = CommandAdapters.ViewToContractAdapter(
                        new DelegateCommand(_addin.ShowServersDialog));
                }
            }
        }



        /// <summary>
        /// The null-conditional calls skip a tab that the host no longer returns.
        /// </summary>
        public void Unload()
        {
            var addInBackstageTab = _backStage.GetBackStageTab(BackStageTabs.AddIn);
            addInBackstageTab?.Controls.Remove(_addInTabEntry);

            var addInOptionPreferences = _backStage.GetBackStageOptionTab();
            addInOptionPreferences?.RemoveOption(_addInOptionPreferences, BACKSTAGE_OPTIONS_KEY);
        }
    }
}
