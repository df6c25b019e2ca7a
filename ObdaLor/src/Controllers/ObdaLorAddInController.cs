/*
 * Connects MapInfo Pro to the add-in's WPF views. Initialize must run after construction: it sets
 * up the interop helpers, context menus, host events and services, then builds the main view and
 * subscribes to it. DisplayMainView docks that view in MapInfo Pro once and activates it on later
 * calls. IsAddinUiDisplayed and _isWindowClosed, kept up to date by the view's Loaded, Unloaded
 * and visibility events, decide whether to dock again or close. The Show* methods dock or activate
 * the view before switching its page, while the modal dialogs are owned by the MapInfo Pro main
 * window.
 */
using ObdaLor.Common.Config;
using ObdaLor.Core.Interfaces;
using ObdaLor.Common.Utils;
using ObdaLor.Common.Utils.Extensions;
using ObdaLor.Common.Utils.ThirdParty;
using ObdaLor.Common;
using ObdaLor.SpectrumSpatialInterop;
using ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.SpectrumSpatialInterop.Spectrum;
using ObdaLor.State;
using ObdaLor.UI.Event;
using ObdaLor.UI.ViewModels;
using ObdaLor.UI.Views;
using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using MapInfo.Events;
using MapInfo.Types;
using ObdaLor.Common.Properties;
using ObdaLor.MiProInterOp;
using ObdaLor.UI.Commands;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.MiProInterOp.ObjectInfo.Maps;
using MessageBox = System.Windows.MessageBox;
using ObdaLor.ResourceViewer.Models;

namespace ObdaLor.Controllers
{
    /// <summary>
    /// This singleton class is the entry point for all of the interface methods between MapInfo Pro and the add-in.
    /// </summary>
    public class ObdaLorAddInController : IAddInController
    {
        /// <summary>
        /// Set true when the docked view goes from visible to hidden, and reset to false by
        /// DisplayMainView; Unload closes the docked window only while this is false.
        /// </summary>
        private bool _isWindowClosed;
        private readonly IMapInfoPro _mapInfoApplication;
        private ContextMenusManager _contextMenusManager;
        private IMapInfoEvents _mapInfoEvent;
        private readonly ApplicationConfig _appConfig;
        private DockingProperties _dockingProperties; //Handles persisting MapInfo Pro tool locations/info.
        private MiProMapperInfo _miProMapperInfo; // Placeholder for passing information down to the Data match view.

        public IWindowInfo ObdaLorWindow
        {
            get;
            set;
        }
        public ISpectrumService SpectrumService { get; set; }
        public IMiProAddinService MiProAddinService { get; set; }
        /// <summary>
        /// Reads through MiProAddinService, so it is usable only after Initialize has assigned that
        /// service; before then the access throws a NullReferenceException.
        /// </summary>
        public ConnectionConfig ActiveConnection => MiProAddinService.RequestsService.Connection;
        public INamedResourceService NamedResourceService { get; set; }
        /// <summary>
        /// Builds a new helper on every access from the services current at that moment, so no
        /// helper state carries over between calls.
        /// </summary>
        public INamedResourceHelper NamedResourceHelper => new NamedResourceHelper(MiProAddinService, NamedResourceService);

        public IntPtr MainUiContainerHandle { get; set; }
        public ConnectPageView ConnectPageView;
        public MainUiContainerView ObdaLorMainView;
        public DataMatchView DataMatchView;

        /// <summary>
        /// Used as the owner handle for every modal dialog this controller opens, which keeps those
        /// dialogs above MapInfo Pro.
        /// </summary>
        public IntPtr MiProHwnd => _mapInfoApplication.MainHwnd;

        public bool IsMapInfoPro1601VersionOrGreater()
        {
            return InteropHelper.IsMapInfoPro1601VersionOrGreater();
        }

        /// <summary>
        /// Set true after docking and false when the view unloads; DisplayMainView uses it to avoid
        /// docking the view twice.
        /// </summary>
        public bool IsAddinUiDisplayed { get; set; }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mapInfoApplication"></param>
        public ObdaLorAddInController(IMapInfoPro mapInfoApplication, ApplicationConfig appConfig)
        {
            //hang on to a reference to the mapinfo application
            _mapInfoApplication = mapInfoApplication;
            // Only stores references; nothing else is usable until Initialize has run.
            _appConfig = appConfig;
        }

        /// <summary>
        /// Any initializations of the utility classes needs to be done here.
        /// </summary>
        public void Initialize()
        {
            //Let the interop helper classes do their magic
            MiProTableInterop.Initialize(_mapInfoApplication);
            // The static interop helpers are initialized first because later steps, such as the
            // version check and map handling, go through them.
            MiProLayerInterop.Initialize(_mapInfoApplication);
            MiProMapInterop.Initialize(_mapInfoApplication);
            InteropHelper.Initialize(_mapInfoApplication);
            MiProFileUtilities.Initialize(_mapInfoApplication);

            //Context menu manager
            _contextMenusManager = new ContextMenusManager();
            // Created before the services and UI, so AddMapInfoProContextMenus at the end can
            // register menus with it.
            _contextMenusManager.Initialize(_mapInfoApplication);

            //MapInfo Pro events
            _mapInfoEvent = MapInfoEvents.InitializeEvents(_mapInfoApplication);

            // The services are assigned before InitializeUi, because that step may already dock
            // the view and show the connect page.
            SpectrumService = new SpectrumService();
            MiProAddinService = new MiProAddinService();
            NamedResourceService = new NamedResourceService();

            // _mapInfoEvent is assigned before this call, so the view's Loaded handler can attach
            // host events if docking happens during InitializeUi.
            InitializeUi();

            //WE DON'T CARE ABOUT VISIBILITY REALLY, WE CARE ONLY IF IT'S CLOSED.
            _mapInfoEvent.WindowClosed += MapInfoEventOnWindowClosed;
            // Subscribed only after InitializeUi, because both handlers dereference
            // ObdaLorMainView, which is created there.
            _mapInfoEvent.WindowCreated += MapInfoEventOnWindowCreated;

            AddMapInfoProContextMenus();
        }

        /// <summary>
        /// Only map windows count. The refresh is not run here: the flag is used up by
        /// ShowAddInAsActive the next time the add-in becomes active.
        /// </summary>
        private void MapInfoEventOnWindowCreated(object sender, IWindowInfo windowInfo)
        {
            if (ObdaLorMainView.MainUiContainerViewModel.HomePage != null &&
                windowInfo.WindowType == WindowType.MapWindow)
            {
                var homePageViewModel = ObdaLorMainView.MainUiContainerViewModel.HomePage.DataContext as HomePageViewModel;
                if (homePageViewModel != null)
                {
                    //This just retriggers the display visible sheet to update the map list, which we need to do since the maps visible will have changed.
                    homePageViewModel.MapWasAdded = true;
                }
            }
        }

        /// <summary>
        /// Unlike window creation, any closed window, whatever its type, refreshes the map list at
        /// once.
        /// </summary>
        private void MapInfoEventOnWindowClosed(object sender, IWindowInfo windowInfo)
        {
            if (ObdaLorMainView.MainUiContainerViewModel.HomePage != null)
            {
                var homePageViewModel = ObdaLorMainView.MainUiContainerViewModel.HomePage.DataContext as HomePageViewModel;
                homePageViewModel?.UpdateMapList();
            }
        }

        /// <summary>
        /// Migrates old settings and builds the views. For example, if an old config exists and no
        /// new one does, the old connection settings are saved, and the last named connection is
        /// stored as a one-item list under that connection's server. configExists then stays false,
        /// so the connection page is shown.
        /// </summary>
        private void InitializeUi()
        {
            var oldAppConfig = new OldApplicationConfig(PluginUtilities.GetAppDataFolder());
            _dockingProperties = new DockingProperties();
            var configExists = false;

            //Migrate previous configuration if needed
            try
            {
                configExists = _appConfig.ConfigExists();

                if (oldAppConfig.ConfigExists() && !configExists)
                {
                    var oldConnectionConfig = oldAppConfig.GetConnectionConfig();
                    _appConfig.SaveConnectionConfig(oldConnectionConfig, true);
                    var lastNamedConnection = oldAppConfig.GetNamedConnectionUsed();
                    if (!string.IsNullOrEmpty(lastNamedConnection))
                    {
                        _appConfig.SaveNamedConnectionsForServer(new List<string>() { lastNamedConnection }, oldConnectionConfig.Server);
                    }
                }
            }
            catch (Exception) { }

            ConnectPageView = new ConnectPageView(this);
            
            ObdaLorMainView = new MainUiContainerView(ConnectPageView, this);
            // When the view reports focus, the docked window is made active and any pending
            // map-list refresh runs.
            ObdaLorMainView.ObdaLorHasFocusEvent += ShowAddInAsActive;

            ObdaLorMainView.Loaded += ObdaLorMainView_Loaded;
            ObdaLorMainView.Unloaded += ObdaLorMainView_Unloaded;
            ObdaLorMainView.WindowCloseEvent += ObdaLorMainViewOnWindowCloseEvent;

            //Show the dialog
            if (!configExists)
            {
                // On first run the view is docked straight away on the connect page.
                ShowConnectionDialog();
            }
        }

        /// <summary>
        /// Unload events and everything else now.
        /// </summary>
        public void Unload()
        {
            // Unsubscribing here mirrors Initialize and InitializeUi so neither the view nor the
            // host keeps calling into a controller that is being unloaded.
            ObdaLorMainView.ObdaLorHasFocusEvent -= ShowAddInAsActive;

            ObdaLorMainView.Loaded -= ObdaLorMainView_Loaded;
            ObdaLorMainView.Unloaded -= ObdaLorMainView_Unloaded;
            ObdaLorMainView.WindowCloseEvent -= ObdaLorMainViewOnWindowCloseEvent;

            _mapInfoEvent.WindowClosed -= MapInfoEventOnWindowClosed;
            _mapInfoEvent.WindowCreated -= MapInfoEventOnWindowCreated;

            // Removes the context menus registered in Initialize.
            _contextMenusManager.Dispose();

            // Closing is skipped if the view was never docked or was already hidden.
            if (ObdaLorWindow != null && !_isWindowClosed)
            {
                ObdaLorWindow.Close();
            }
        }

        public void DisplayMainView()
        {
            // When the view is already docked, it is only brought forward instead of being docked
            // a second time.
            if (IsAddinUiDisplayed)
            {
                ShowAddInAsActive();
                return;
            }

            //Display the control
            var containerViewContract = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(ObdaLorMainView));
            // Docking properties come from the saved display config, so the window reopens where
            // it was last placed, plus the add-in icon.
            var kvps = _dockingProperties.GetKvpPropertiesFromDisplayConfig(_appConfig.GetDisplayConfig());
            kvps.Add(_dockingProperties.GetIconProperty());
            ObdaLorWindow = _mapInfoApplication.DockingManager.DockUserControl(containerViewContract, Resources.ApplicationName, kvps);
            IsAddinUiDisplayed = true;

            // The view gets the host window id so it can refer to its own docked window.
            ObdaLorMainView.WindowId = ObdaLorWindow.WindowId;

            // Subscribed on every docking; the handler removes itself after the first hide, so
            // subscriptions do not pile up across re-docks.
            ObdaLorMainView.IsVisibleChanged += ObdaLorMainView_IsVisibleChanged;
            ShowAddInAsActive();
            _isWindowClosed = false;
        }


        /// <summary>
        /// Only a visible-to-hidden change counts as closing; a change from hidden to visible is
        /// ignored.
        /// </summary>
        private void ObdaLorMainView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.OldValue && (!(bool)e.NewValue))
            {
                _isWindowClosed = true;
                ObdaLorMainView.IsVisibleChanged -= ObdaLorMainView_IsVisibleChanged;
            }
        }

        /// <summary>
        /// Main ui container loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ObdaLorMainView_Loaded(object sender, RoutedEventArgs e)
        {
            //attach events
            if (_mapInfoEvent != null)
            {
                _mapInfoEvent.KeyPressed += ObdaLorMainView.evt_KeyPressed;
                // While the view is loaded, host key presses are forwarded to it, and every host
                // window close saves the dock state.
                _mapInfoEvent.WindowClosed += ObdaLorOnWindowClosed;

            }
        }

        /// <summary>
        /// Main ui container unloaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ObdaLorMainView_Unloaded(object sender, RoutedEventArgs e)
        {
            //detach events
            if (_mapInfoEvent != null)
            {
                _mapInfoEvent.KeyPressed -= ObdaLorMainView.evt_KeyPressed;
                _mapInfoEvent.WindowClosed -= ObdaLorOnWindowClosed;
            }

            // Cleared so the next DisplayMainView call docks the view again instead of only
            // activating it.
            IsAddinUiDisplayed = false;
        }

        /// <summary>
        /// Saves the state of the window when a MapInfo Pro window is closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="windowInfo"></param>
        private void ObdaLorOnWindowClosed(object sender, IWindowInfo windowInfo)
        {
            // Runs for any MapInfo Pro window that closes, not only the add-in's own window.
            PersistWindowState();
        }

        /// <summary>
        /// Saves the state of the window to a config object
        /// </summary>
        private void PersistWindowState()
        {
            var displayConfig = _appConfig.GetDisplayConfig();
            var dockingManager = _mapInfoApplication.DockingManager;
            // Overwrites the loaded display config with the docking manager's current values for
            // the add-in window before saving it.
            _dockingProperties.GetDisplayConfigFromKvpProperties(displayConfig, dockingManager, ObdaLorWindow);
            _appConfig.SaveDisplayConfig(displayConfig);
        }

        /// <summary>
        /// Activates the docked window only if it is not already active, then uses up the pending
        /// refresh flag. For example, two maps created while another window was active set the flag
        /// twice but trigger a single UpdateMapList here.
        /// </summary>
        private void ShowAddInAsActive()
        {
            if (ObdaLorWindow != null
                && _mapInfoApplication.DockingManager.ActiveWindow != ObdaLorWindow)
            {
                _mapInfoApplication.DockingManager.ActiveWindow = ObdaLorWindow;
            }

            if (ObdaLorMainView.MainUiContainerViewModel.HomePage != null)
            {
                var homePageViewModel = ObdaLorMainView.MainUiContainerViewModel.HomePage.DataContext as HomePageViewModel;
                if (homePageViewModel != null && homePageViewModel.MapWasAdded)
                {
                    homePageViewModel.UpdateMapList();
                    homePageViewModel.MapWasAdded = false;
                }
            }
        }

        private void ObdaLorMainViewOnWindowCloseEvent()
        {
            // Relies on DisplayMainView having set ObdaLorWindow before the view can raise this
            // event.
            ObdaLorWindow.Close();
        }

        #region Map Upload

        /// <summary>
        /// Show the map uploader wizard plugin
        /// </summary>
        public void ShowMapUploaderWizard(MiProMapperInfo miProMapperInfo)
        {
            // Stored for LoadView and the Go* methods, which all read the map details from this
            // field.
            _miProMapperInfo = miProMapperInfo;
            DisplayMainView();
            // Docking comes first, so the page switch below applies to a displayed view.
            LoadView();
        }

        public void LoadView()
        {
            // Errors with excluded layers go to the error view. Other errors go to the workaround
            // view, which falls through to data matching when none of them can be excluded by the
            // user. A map with no errors goes straight to data matching.
            if (_miProMapperInfo.ErrorsInMap.HasErrors)
            {
                if (_miProMapperInfo.ErrorsInMap.HasExcludedErrors)
                {
                    GoToErrorView();

                }
                else
                {
                    GoToWorkAroundView();

                }


            }
            else
            {
                // The previous data-match view is disposed before it is replaced, so only one
                // exists at a time.
                DataMatchView?.Dispose();

                DataMatchView = new DataMatchView(_miProMapperInfo, this);
                ObdaLorMainView.MainUiContainerViewModel.CurrentControl = DataMatchView;
            }
        }

        private void GoToErrorView()
        {
            Dictionary<MiProLayerInfo, List<MiProNotSupportedStatusInfo>> dictionary =
                new Dictionary<MiProLayerInfo, List<MiProNotSupportedStatusInfo>>();
            // Map-level errors are listed under a synthetic layer entry that carries the map alias
            // and int.MaxValue as its id.
            MiProLayerInfo mapLayerInfo = new MiProLayerInfo { LAYER_ID = int.MaxValue, LAYER_INFO_ALIAS = _miProMapperInfo.MapAlias };
            dictionary.Add(mapLayerInfo, _miProMapperInfo.ErrorsInMap.MapLevelErrors);
            // Rather than keying off just the layer name, we are going to use the unique
            // layer id as the key and the status messages as the value
            dictionary.AddRange(_miProMapperInfo.ErrorsInMap.ExcludedLayerInfos);

            // The total layer count is passed along with the error dictionary.
            ObdaLorMainView.MainUiContainerViewModel.CurrentControl =
                new CreateMapErrorDisplayView(this, dictionary, _miProMapperInfo.LayerInfos.Count);
        }

        private void GoToWorkAroundView()
        {
            // The workaround view appears only when the user can exclude the offending layers.
            if (_miProMapperInfo.ErrorsInMap.HasUserExcludeableErrors)
            {
                ObdaLorMainView.MainUiContainerViewModel.CurrentControl =
                    new CreateMapWorkAroundView(this, _miProMapperInfo);
            }
            else
            {
                GoToDataMatchView();
            }
        }

        private void GoToDataMatchView()
        {
            // now just go to the data match view
            DataMatchView?.Dispose();
            DataMatchView = new DataMatchView(_miProMapperInfo, this);
            ObdaLorMainView.MainUiContainerViewModel.CurrentControl = DataMatchView;
        }

        private void AddMapInfoProContextMenus()
        {
            AddMapInfoProMapsListContextMenu();
        }

        private void AddMapInfoProMapsListContextMenu()
        {
            // One controller instance serves both entries below.
            var menuController = new MapperContextMenuController(this, _mapInfoApplication);
            // Registered on the map node of the Maps list window, with the separator added before
            // the upload item.
            _contextMenusManager.AddContextMenu(
                menuController,
                ContextMenuId.MIDockingWindowIdMapsListDockWindowMapNode_Name,
                "MyMapSeparator",
                "MyMapSeparator",
                ControlType.Separator);

            _contextMenusManager.AddContextMenu(
                menuController,
                ContextMenuId.MIDockingWindowIdMapsListDockWindowMapNode_Name,
                "CreateNamedMap",
                Resources.UploadMapMenuItem,
                ControlType.MenuItem);


        }

        #endregion



        #region Public API
        /// <summary>
        /// Show the MapInfo Pro Connection Dialog
        /// </summary>
        public void ShowConnectionDialog()
        {
            // The view is docked or activated before the page switch, so the page change is
            // visible.
            DisplayMainView();
            ObdaLorMainView.MainUiContainerViewModel.ShowConnectPage();
        }

        /// <summary>
        /// Show the ObdaLor Home page
        /// </summary>
        public void ShowHomePage()
        {
            DisplayMainView();
            ObdaLorMainView.MainUiContainerViewModel.ReturnToMainPage();
        }

        public void ShowDataMatchView()
        {
            DisplayMainView();
            GoToDataMatchView();
        }

        public void ShowErrorView()
        {
            DisplayMainView();
            GoToErrorView();
        }

        public void ShowWorkAroundView()
        {
            DisplayMainView();
            GoToWorkAroundView();
        }

        /// <summary>
        /// Gives other code read access to the configuration passed to the constructor.
        /// </summary>
        public IApplicationConfig ApplicationConfig => _appConfig;

        public async Task<bool> Disconnect()
        {
            // Centers the confirmation box on the main UI container, whose handle must already be
            // set.
            MessageBoxHelper.PrepToCenterMessageBoxOnHandle(MainUiContainerHandle);
            var result =
                MessageBox.Show(Resources.DisconnectConfirmation, Resources.ApplicationName, MessageBoxButton.YesNo,
                    MessageBoxImage.Question);
            // Any answer other than Yes returns false and changes nothing.
            if (result != MessageBoxResult.Yes)
            {
                return false;
            }
            //If we were connected before, let anything listening know that we disconnected.
            ObdaLorMainView.MainUiContainerViewModel.HandleSignOut();
            VersionsManager.Instance.Reset();
            await SpectrumService.LogOut();
            return true;
        }

        public string GetStringResource(string itemName)
        {
            // ResourceManager returns null when no resource has this name.
            return Resources.ResourceManager.GetString(itemName);
        }

        public void ShowServersDialog(bool showInCenter = false)
        {
            if(showInCenter)
                MessageBoxHelper.PrepToCenterMessageBoxOnHandle(MainUiContainerHandle);
            var serversDialog = new PreferencesDialog(_appConfig, PreferencesDialog.PreferenceActiveView.ServersView);
            var helper = new System.Windows.Interop.WindowInteropHelper(serversDialog);
            helper.Owner = MiProHwnd;
            serversDialog.ShowDialog();
            // The flag is cleared after the reload, so a later dialog that changes nothing does
            // not trigger another reload.
            if (_appConfig.ServerListUpdated)
            {
                ConnectPageView.ConnectPageViewModel.GetLatestConfig();
                _appConfig.ServerListUpdated = false;
            }
        }

        public void ShowLoginDialog(string serverUrl)
        {
            // A blank URL, or no connect page yet, makes this a no-op.
            if (!string.IsNullOrWhiteSpace(serverUrl) && ConnectPageView != null)
            {
                if (SpectrumUser.Instance.IsAuthenticated)
                {
                    var connectionConfig = ConnectPageView.ConnectPageViewModel.GetLatestConfig();
                    // A case-insensitive prefix test: a configured server "srv1" and a URL
                    // "SRV1/maps" count as the same server, so a signed-in user gets no new login.
                    if (serverUrl.StartsWith(connectionConfig.Server, StringComparison.OrdinalIgnoreCase))
                        return;
                }

                // Signs out before showing the dialog, which gets a new ConnectPageView instead of
                // reusing the existing one.
                Logout();
                var loginDialog = new LoginDialog(new ConnectPageView(this), serverUrl);
                var helper = new System.Windows.Interop.WindowInteropHelper(loginDialog);
                helper.Owner = MiProHwnd;
                if (loginDialog.ShowDialog().GetValueOrDefault())
                {
                    // Only a dialog result of true counts as success; false or null leaves the
                    // view as it is.
                    ObdaLorMainView?.MainUiContainerViewModel?.ConnectPageViewModel_OnConnectedEvent(null, true);
                }
            }
        }

        public string ShowNamedConnectionFolderBrowseDialog(string connection)
        {
            // Without an authenticated user no dialog opens and null is returned, the same result
            // as cancelling or selecting nothing.
            if (SpectrumUser.Instance.IsAuthenticated)
            {
                // The given connection string is used as both the path and the name of the
                // starting item.
                var dialog = new ConnectionsFolderBrowserDialog(this, new ConnectionItem() {Path = connection, Name = connection});
                var helper = new System.Windows.Interop.WindowInteropHelper(dialog);
                helper.Owner = MiProHwnd;
                if (dialog.ShowDialog().GetValueOrDefault())
                {
                    return dialog.SelectedItem?.Path;
                }
            }
            return null;
        }

        public string ShowNamedConnectionBrowseDialog()
        {
            // Returns the chosen connection's name, or null when not authenticated, cancelled or
            // nothing is selected.
            if (SpectrumUser.Instance.IsAuthenticated)
            {
                var dialog = new NamedConnectionBrowserDialog(this);
                var helper = new System.Windows.Interop.WindowInteropHelper(dialog);
                helper.Owner = MiProHwnd;
                if (dialog.ShowDialog().GetValueOrDefault())
                {
                    return dialog.SelectedConnection?.Name;
                }
            }
            return null;
        }

        public string ShowRepoBrowser(string title, List<SpectrumSpatialInterop.Spatial.Common.ResourceType> resourceTypes)
        {
            // Returns the selected item's path, or null when not authenticated, cancelled or
            // nothing is selected.
            if (SpectrumUser.Instance.IsAuthenticated)
            {
                var dialog = new RepoBrowserDialog(this, resourceTypes, title);
                var helper = new System.Windows.Interop.WindowInteropHelper(dialog);
                helper.Owner = MiProHwnd;
                if (dialog.ShowDialog().GetValueOrDefault())
                {
                    return dialog.SelectedItem?.Path;
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike Disconnect, this asks no confirmation and only signs the view model out; it does
        /// not call SpectrumService.LogOut.
        /// </summary>
        public void Logout()
        {
            ObdaLorMainView.MainUiContainerViewModel.HandleSignOut();
        }



        #endregion
    }
}
