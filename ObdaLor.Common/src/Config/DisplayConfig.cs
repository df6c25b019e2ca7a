/*
 * Holds a window's layout settings, all of them as strings, so that ApplicationConfig can copy
 * them to and from XML by reflection. Each property maps to a child element of the same name:
 * SetDisplayConfigFromXml fills a property from that element, CreateXmlFromDisplayConfig writes
 * every property and turns null into an empty element, and SetXmlFromDisplayConfig updates only
 * elements that already exist. Renaming a property stops an existing stored value from loading,
 * and adding a property that is not a string breaks the string casts in those loops.
 */
namespace ObdaLor.Common.Config
{
    public class DisplayConfig
    {

        /// <summary>
        /// Used when loading from XML. Each property stays null until an element of the same name
        /// is found.
        /// </summary>
        public DisplayConfig()
        {
            
        }

        /// <summary>
        /// Builds the defaults from settings. Only these five are set, so the other properties are
        /// written as empty elements when a new displaySettings section is created.
        /// </summary>
        public DisplayConfig(string state, string sideInDockedMode, string canFloat,
            string canAutoHide, string desiredWidthInDockedMode)
        {
            State = state;
            SideInDockedMode = sideInDockedMode;
            CanFloat = canFloat;
            CanAutoHide = canAutoHide;
            DesiredWidthInDockedMode = desiredWidthInDockedMode;
        }

        public string CanClose { get; set; }

        public string CanDock { get; set; }

        public string CanAutoHide { get; set; }

        public string CanFloat { get; set; }

        public string DesiredHeightInDockedMode { get; set; }

        public string DesiredHeightInFloatingMode { get; set; }

        public string DesiredWidthInDockedMode { get; set; }

        public string DesiredWidthInFloatingMode { get; set; }

        public string DockTabAlignment { get; set; }

        public string DockWindowState { get; set; }

        public string DocumentTabOrderIndex { get; set; }

        public string FloatingWindowRect { get; set; }

        public string FloatWindowHeight { get; set; }

        public string FloatWindowWidth { get; set; }

        public string FloatWindowState { get; set; }

        public string IndexInDockMode { get; set; }

        public string IndexInFloatMode { get; set; }

        public string IsActiveWindow { get; set; }

        public string IsSelectedTab { get; set; }

        public string IsSwapped { get; set; }

        public string SideInDockedMode { get; set; }

        public string SideInFloatMode { get; set; }

        public string SideRelativetoContainer { get; set; }

        public string State { get; set; }

        public string TabGroupEnabled { get; set; }

        public string TabParent { get; set; }

        public string TargetInDockModeTab { get; set; }

        public string TargetNameInAutoHideMode { get; set; }

        public string TargetNameInDockedMode { get; set; }

        public string TargetNameInFloatingMode { get; set; }

    }
}
