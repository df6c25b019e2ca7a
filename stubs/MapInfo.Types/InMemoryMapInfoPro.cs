// A plain stand-in for the host's API, not the host: an in-memory host for tests and the example.
// It models no GIS and evaluates no MapBasic; it answers what the add-in asks of it and keeps the
// windows, menu items and backstage entries it is given.
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace MapInfo.Types
{
    /// <summary>
    /// One window list is shared by the host and its docking manager, so docked controls are
    /// counted among its windows; global variables, context menus and backstage tabs are made on
    /// first request and kept, so later calls return the same object.
    /// </summary>
    public class InMemoryMapInfoPro : IMapInfoPro
    {
        public InMemoryMapInfoPro()
        {
            DockingManager = new DockingManager(Windows);
        }

        /// <summary>
        /// Answers of EvalMapBasicCommand, by the exact expression; an expression not in it gives "".
        /// </summary>
        public Dictionary<string, string> EvalResults { get; } = new Dictionary<string, string>();

        public MapBasicApplication MapBasicApplication { get; } = new MapBasicApplication();

        public IntPtr MainHwnd { get; set; }
        public WindowList Windows { get; } = new WindowList();
        public DockingManager DockingManager { get; }
        IDockingManager IMapInfoPro.DockingManager => DockingManager;
        public ContextMenus ContextMenus { get; } = new ContextMenus();
        public RibbonBackStage BackStage { get; } = new RibbonBackStage();
        IRibbonBackStage IMapInfoPro.BackStage => BackStage;

        public string EvalMapBasicCommand(string command)
        {
            string result;
            return EvalResults.TryGetValue(command, out result) ? result : string.Empty;
        }

        public void RunMapBasicCommand(string command, bool echo)
        {
        }

        /// <summary>
        /// Does nothing in this stub, where the real host shows the notification to the user.
        /// </summary>
        public void ShowNotification(NotificationObject notification)
        {
        }

        public IMapBasicApplication GetMapBasicApplication(string mbxName) => MapBasicApplication;
    }

    public class MapBasicApplication : IMapBasicApplication
    {
        public Dictionary<string, GlobalVariable> GlobalVariables { get; } = new Dictionary<string, GlobalVariable>();

        public GlobalVariable GetGlobalVariable(string name)
        {
            GlobalVariable variable;
            if (!GlobalVariables.TryGetValue(name, out variable))
            {
                variable = new GlobalVariable();
                GlobalVariables.Add(name, variable);
            }
            return variable;
        }
    }

    public class WindowInfo : IWindowInfo
    {
        public int WindowId { get; set; }
        public WindowType WindowType { get; set; }
        public List<KeyValuePair<string, string>> Properties { get; set; } = new List<KeyValuePair<string, string>>();
        public bool IsClosed { get; private set; }

        public void Close()
        {
            // The real host closes the window; here it is only marked closed and stays in Items,
            // so FromId skips it and later ids still count it.
            IsClosed = true;
        }
    }

    public class WindowList
    {
        public List<WindowInfo> Items { get; } = new List<WindowInfo>();

        /// <summary>
        /// Opens a window with the next free id.
        /// </summary>
        public WindowInfo Open(WindowType windowType)
        {
            var window = new WindowInfo { WindowId = Items.Count + 1, WindowType = windowType };
            Items.Add(window);
            return window;
        }

        /// <summary>
        /// Null when no open window has that id.
        /// </summary>
        public IWindowInfo FromId(int windowId) => Items.Find(w => w.WindowId == windowId && !w.IsClosed);
    }

    public class DockingManager : IDockingManager
    {
        private readonly WindowList _windows;

        public DockingManager(WindowList windows)
        {
            _windows = windows;
        }

        public IWindowInfo ActiveWindow { get; set; }
        public IWindowInfo FrontDocumentWindow { get; set; }

        public IWindowInfo DockUserControl(NativeHandleContractInsulator content, string caption, List<KeyValuePair<string, string>> properties)
        {
            // Content and caption are ignored and the new window gets type 0, where the real host
            // shows the content in a docked window.
            var docked = _windows.Open(0);
            docked.Properties = properties;
            return docked;
        }

        public string GetDockingManagerProperty(IWindowInfo window, string propertyName)
        {
            var docked = window as WindowInfo;
            if (docked == null) return null;
            var found = docked.Properties.Find(p => p.Key == propertyName);
            return found.Key == null ? null : found.Value;
        }
    }

    public class MapInfoControl : IMapInfoControl
    {
        /// <summary>
        /// A separator is a bare control, a custom control takes content, anything else is a button.
        /// </summary>
        public static MapInfoControl Create(string name, string caption, ControlType type)
        {
            return type == ControlType.Separator ? new MapInfoControl()
                : type == ControlType.RibbonCustomControl ? new MapInfoCustomControl()
                : (MapInfoControl)new MapInfoButton();
        }
    }

    public class MapInfoButton : MapInfoControl, IContextMenuMenuItem, IRibbonButtonControl
    {
        public ICommand Command { get; set; }
        public Uri SmallIcon { get; set; }
        public MapInfoRibbonToolTip ToolTip { get; set; }
        public bool IsLarge { get; set; }
    }

    public class MapInfoCustomControl : MapInfoControl, IRibbonCustomControl
    {
        /// <summary>
        /// Keeps nothing in this stub, where the real host shows the content in the ribbon control.
        /// </summary>
        public void SetContent(NativeHandleContractInsulator content)
        {
        }
    }

    public class MapInfoControls
    {
        public List<IMapInfoControl> Items { get; } = new List<IMapInfoControl>();

        /// <summary>
        /// Makes a control without adding it.
        /// </summary>
        public IMapInfoControl Create(string name, string caption, ControlType type) => MapInfoControl.Create(name, caption, type);

        public void Add(IMapInfoControl control)
        {
            Items.Add(control);
        }

        public IMapInfoControl Add(string name, string caption, ControlType type)
        {
            var control = Create(name, caption, type);
            Items.Add(control);
            return control;
        }

        public void Remove(IMapInfoControl control)
        {
            Items.Remove(control);
        }
    }

    public class ContextMenu
    {
        public MapInfoControls Controls { get; } = new MapInfoControls();
    }

    public class ContextMenus
    {
        public Dictionary<ContextMenuId, ContextMenu> Menus { get; } = new Dictionary<ContextMenuId, ContextMenu>();

        public ContextMenu GetContextMenu(ContextMenuId id)
        {
            ContextMenu menu;
            if (!Menus.TryGetValue(id, out menu))
            {
                menu = new ContextMenu();
                Menus.Add(id, menu);
            }
            return menu;
        }
    }

    public class BackStageTab
    {
        public MapInfoControls Controls { get; } = new MapInfoControls();
    }

    public class BackStageOptionTab
    {
        public List<IMapInfoControl> Options { get; } = new List<IMapInfoControl>();

        public IMapInfoControl AddOption(string name, string key, string caption, string group, ControlType type)
        {
            var option = MapInfoControl.Create(name, caption, type);
            Options.Add(option);
            return option;
        }

        public void RemoveOption(IRibbonButtonControl option, string key)
        {
            Options.Remove(option);
        }
    }

    public class RibbonBackStage : IRibbonBackStage
    {
        public Dictionary<BackStageTabs, BackStageTab> Tabs { get; } = new Dictionary<BackStageTabs, BackStageTab>();
        public BackStageOptionTab OptionTab { get; } = new BackStageOptionTab();

        public BackStageTab GetBackStageTab(BackStageTabs tab)
        {
            BackStageTab found;
            if (!Tabs.TryGetValue(tab, out found))
            {
                found = new BackStageTab();
                Tabs.Add(tab, found);
            }
            return found;
        }

        public BackStageOptionTab GetBackStageOptionTab() => OptionTab;
    }
}
