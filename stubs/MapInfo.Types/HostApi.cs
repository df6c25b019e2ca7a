// A plain stand-in for the host's API (the types the add-in calls), not the host.
using System;
using System.AddIn.Contract;
using System.Collections.Generic;
using System.Windows.Input;

namespace MapInfo.Types
{
    public interface IMapInfoPro
    {
        IntPtr MainHwnd { get; }
        IDockingManager DockingManager { get; }
        ContextMenus ContextMenus { get; }
        IRibbonBackStage BackStage { get; }
        WindowList Windows { get; }
        string EvalMapBasicCommand(string command);
        void RunMapBasicCommand(string command, bool echo);
        void ShowNotification(NotificationObject notification);
        IMapBasicApplication GetMapBasicApplication(string mbxName);
    }

    public interface IMapBasicApplication
    {
        GlobalVariable GetGlobalVariable(string name);
    }

    public class GlobalVariable
    {
        public string Value { get; set; }
    }

    public enum NotificationType { Info }

    public class NotificationObject
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public NotificationType Type { get; set; }
    }

    /// <summary>
    /// Only the member the add-in names; a window of any other kind has the default value 0.
    /// </summary>
    public enum WindowType { MapWindow = 1 }

    public interface IWindowInfo
    {
        int WindowId { get; }
        WindowType WindowType { get; }
        void Close();
    }

    public interface IDockingManager
    {
        IWindowInfo ActiveWindow { get; set; }
        IWindowInfo FrontDocumentWindow { get; }
        IWindowInfo DockUserControl(NativeHandleContractInsulator content, string caption, List<KeyValuePair<string, string>> properties);
        /// <summary>
        /// Null when the window has no such property.
        /// </summary>
        string GetDockingManagerProperty(IWindowInfo window, string propertyName);
    }

    public class KeyBoardEventArgs : EventArgs
    {
        public KeyBoardEventArgs(IWindowInfo window, Key key)
        {
            Window = window;
            Key = key;
        }

        public IWindowInfo Window { get; }
        public Key Key { get; }
        public bool Handled { get; set; }
    }

    public enum ContextMenuId { MapWindow, MIDockingWindowIdMapsListDockWindowMapNode_Name }

    public enum ControlType { Separator, MenuItem, RibbonCustomControl, RibbonButton }

    public enum BackStageTabs { AddIn }

    public interface IMapInfoControl
    {
    }

    public interface IContextMenuMenuItem : IMapInfoControl
    {
        ICommand Command { get; set; }
        Uri SmallIcon { get; set; }
        MapInfoRibbonToolTip ToolTip { get; set; }
    }

    public interface IRibbonButtonControl : IMapInfoControl
    {
        ICommand Command { get; set; }
        Uri SmallIcon { get; set; }
        MapInfoRibbonToolTip ToolTip { get; set; }
        bool IsLarge { get; set; }
    }

    public interface IRibbonCustomControl : IMapInfoControl
    {
        void SetContent(NativeHandleContractInsulator content);
    }

    public interface IRibbonBackStage
    {
        BackStageTab GetBackStageTab(BackStageTabs tab);
        BackStageOptionTab GetBackStageOptionTab();
    }

    public class MapInfoRibbonToolTip
    {
        public string ToolTipText { get; set; }
        public string ToolTipDescription { get; set; }
        public bool ShowSimpleToolTip { get; set; }
    }

    public static class CommandAdapters
    {
        /// <summary>
        /// Host and add-in share one app domain here, so the command is handed on as it is.
        /// </summary>
        public static ICommand ViewToContractAdapter(ICommand command) => command;
    }

    /// <summary>
    /// Wraps the add-in's view contract for the host; this stand-in shows no views, so it keeps
    /// nothing. It does not itself implement INativeHandleContract, so that this type (and the
    /// docking and backstage types that take it) loads where System.AddIn.Contract is absent, as on
    /// mono.
    /// </summary>
    public class NativeHandleContractInsulator : MarshalByRefObject
    {
        public NativeHandleContractInsulator(INativeHandleContract contract)
        {
        }
    }

    /// <summary>
    /// Base of objects the host calls across app domains; they live as long as the host holds them.
    /// </summary>
    public class CrossAppDomainObject : MarshalByRefObject
    {
        public override object InitializeLifetimeService() => null;
    }
}
