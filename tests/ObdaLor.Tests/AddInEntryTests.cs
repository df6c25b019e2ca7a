/*
 * Tests the add-in's context-menu manager, docking properties and version number against in-memory
 * hosts, with xUnit running each test on a fresh instance of the class. The menu tests check that
 * one AddContextMenu call for the maps list fills both the maps-list menu and the map window menu,
 * and that the host's state turns the items' commands on and off. The docking test keeps its
 * config under a temporary folder owned by the instance. Being in the "MapInfo host" collection
 * keeps this class from running at the same time as the other classes in that collection.
 */
using System;
using System.IO;
using System.Linq;
using MapInfo.Types;
using ObdaLor.Common.Config;
using ObdaLor.Common.Properties;
using ObdaLor.Controllers;
using ObdaLor.State;
using ObdaLor.UI.Commands;
using Xunit;

namespace ObdaLor.Tests
{
    /// <summary>
    /// What the add-in's entry does with the host that runs without WPF: its context menu items,
    /// when they are enabled, and the docked window's place kept between runs (jobs 1, 6, 15).
    /// </summary>
    [Collection("MapInfo host")]
    public class AddInEntryTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per instance gives each test its own folder, so config files never carry
        /// over from one test or run to the next.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "obdalor-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Only the docking test writes to the folder, so the existence check is there for tests
        /// that never create it.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
        }

        /// <summary>
        /// A menu item's controller that only records that it was disposed.
        /// </summary>
        private sealed class MenuController : IContextMenuController
        {
            public ObdaLorAddInController AddInController { get; set; }
            /// <summary>
            /// No-op commands, so the manager can wire the item without doing anything on click.
            /// </summary>
            public RelayCommand ContextMenuRelayCommand { get; set; } = new RelayCommand(() => { });
            public RelayCommand MapContextMenuRelayCommand { get; set; } = new RelayCommand(() => { });
            public bool Disposed { get; private set; }
            public void Execute() { }
            public bool CanExecute() => true;
            public void Dispose() => Disposed = true;
        }

        [Fact]
        public void UploadItemGoesOnTheMapsListAndMapWindowMenusAndFollowsTheHostsSelection()
        {
            WpfOnMono.Register();
            // The host is built with the expression "LayerControlInfo(1)" evaluating to "1"; the
            // maps-list item is expected to be enabled in that state.
            var host = MapAnalysisTests.Host(new[] { "LayerControlInfo(1) = 1" });
            var manager = new ContextMenusManager();
            manager.Initialize(host);
            // The add-in's controller holds its views, which do not load under mono; enabling the
            // items does not reach it.
            manager.AddContextMenu(new MapperContextMenuController(null, host), ContextMenuId.MIDockingWindowIdMapsListDockWindowMapNode_Name,
                "CreateNamedMap", Resources.UploadMapMenuItem, ControlType.MenuItem);

            // AddContextMenu was called once, for the maps list, yet the map window menu is
            // expected to get its own copy; Single checks that each menu got exactly one item.
            var item = (IContextMenuMenuItem)host.ContextMenus.Menus[ContextMenuId.MIDockingWindowIdMapsListDockWindowMapNode_Name].Controls.Items.Single();
            var mapItem = (IContextMenuMenuItem)host.ContextMenus.Menus[ContextMenuId.MapWindow].Controls.Items.Single();
            Assert.True(item.Command.CanExecute(null));
            // No document window is in front yet, so the map window item starts disabled.
            Assert.False(mapItem.Command.CanExecute(null));

            // Making an open map window the front document is what enables the map window item.
            host.DockingManager.FrontDocumentWindow = host.Windows.Open(WindowType.MapWindow);
            Assert.True(mapItem.Command.CanExecute(null));
            // Changing the evaluated value from "1" to "2" is expected to disable the maps-list
            // item, so CanExecute reads the host each time rather than caching.
            host.EvalResults["LayerControlInfo(1)"] = "2";
            Assert.False(item.Command.CanExecute(null));
        }

        [Fact]
        public void DisposeTakesTheItemsOffBothMenus()
        {
            var host = new InMemoryMapInfoPro();
            var manager = new ContextMenusManager();
            manager.Initialize(host);
            var controller = new MenuController();
            manager.AddContextMenu(controller, ContextMenuId.MIDockingWindowIdMapsListDockWindowMapNode_Name, "MyMapSeparator", "MyMapSeparator", ControlType.Separator);
            manager.AddContextMenu(controller, ContextMenuId.MIDockingWindowIdMapsListDockWindowMapNode_Name, "CreateNamedMap", Resources.UploadMapMenuItem, ControlType.MenuItem);
            // Both items were added for the maps list only, and the count of 2 on the map window
            // menu shows the separator is mirrored too.
            Assert.Equal(2, host.ContextMenus.Menus[ContextMenuId.MapWindow].Controls.Items.Count);

            // Dispose is expected to empty both menus and to dispose the item's controller.
            manager.Dispose();

            Assert.Empty(host.ContextMenus.Menus[ContextMenuId.MIDockingWindowIdMapsListDockWindowMapNode_Name].Controls.Items);
            Assert.Empty(host.ContextMenus.Menus[ContextMenuId.MapWindow].Controls.Items);
            Assert.True(controller.Disposed);
        }

        [Fact]
        public void DockedWindowPlaceIsSavedAndReadBack()
        {
            var host = new InMemoryMapInfoPro();
            var config = new ApplicationConfig(_folder);
            var docking = new DockingProperties();
            // A fresh config folder gives the default display config, whose State is expected to
            // equal the settings default.
            var properties = docking.GetKvpPropertiesFromDisplayConfig(config.GetDisplayConfig());
            Assert.Contains(properties, p => p.Key == "State" && p.Value == Settings.Default.State);
            // An extra property is added by hand so the round trip has a value that is not a
            // default.
            properties.Add(new System.Collections.Generic.KeyValuePair<string, string>("FloatWindowWidth", "640"));

            // The properties are passed to the dock and then read back from the window, so the
            // saved value has to survive the docking manager.
            var window = host.DockingManager.DockUserControl(null, "ObdaLor", properties);
            DisplayConfig display = config.GetDisplayConfig();
            docking.GetDisplayConfigFromKvpProperties(display, host.DockingManager, window);
            config.SaveDisplayConfig(display);

            // A second ApplicationConfig on the same folder reads from disk, so a value held only
            // in memory would fail this check.
            var again = docking.GetKvpPropertiesFromDisplayConfig(new ApplicationConfig(_folder).GetDisplayConfig());
            Assert.Contains(again, p => p.Key == "FloatWindowWidth" && p.Value == "640");
        }

        [Fact]
        public void VersionNumberComesFromTheAddInsAssembly()
        {
            // This only checks that some non-empty string comes back, not a particular version.
            Assert.False(string.IsNullOrEmpty(new ObdaLorAddIn().GetVersionNumber()));
        }
    }
}
