using log4net;
using System;
using System.Reflection;
using System.Linq;
using ObdaLor.Common.Utils;
using ObdaLor.Common.Utils.Logging;
using static ObdaLor.Common.Utils.TypesUtils;

namespace ObdaLor.MiProInterOp
{
    /// <summary>
    /// This class exposes a set of methods for accessing/invoking MapBasic commands.
    /// </summary>
    public sealed class InteropHelper
    {
        /// <summary>
        /// Holds the version number of MapInfo Pro 16.0.1 to do certain operations.
        /// </summary>
        private static int MAPINFOPRO1601_VERSION = 1601;

        /// <summary>
        /// Logger for the class.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Reference to the MapInfo Application.
        /// </summary>
        private static MapInfo.Types.IMapInfoPro _mapInfoApplication;

        #region Properties
        /// <summary>
        /// Current Session coordinate System.
        /// </summary>
        public static String CurrentSessionCoordinateSystem { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Method to initialize member variables.
        /// </summary>
        /// <param name="mapInfoApplication">Reference to the MapInfo application.</param>
        public static void Initialize(MapInfo.Types.IMapInfoPro mapInfoApplication)
        {
            // Every other method in this class talks to MapBasicHelper or this reference, so
            // Initialize must run first and must not receive null.
            if (null == mapInfoApplication)
            {
                throw new ArgumentNullException("mapInfoApplication");
            }

            _mapInfoApplication = mapInfoApplication;
            // MapBasicHelper gets the same application reference so both helpers drive one Pro
            // session.
            MapBasicHelper.Initialize(_mapInfoApplication);
        }

        /// <summary>
        /// Returns the ID of the front-most window (map or browser).This indicates the
        /// window which is currently active or waiting for input from the Pro
        /// application.
        /// </summary>
        /// <returns>Id of the front window.</returns>
        public static int GetFrontWindow()
        {
            return GetInt(MapBasicHelper.EvalMapBasicCommand("FrontWindow()"));
        }
        /// <summary>
        /// Returns the number of open map and browser windows in the current Pro session.
        /// </summary>
        /// <returns>Number of Windows.</returns>
        public static int GetNumWindows()
        {
            return GetInt(MapBasicHelper.EvalMapBasicCommand("NumWindows()"));
        }

        /// <summary>
        /// Returns information about the currently active Legend Maker (Format │ Legend) window.
        /// </summary>
        /// <param name="windowId">Id of the window.</param>
        /// <param name="legendInfoAttribute">Legend info attribute.</param>
        /// <returns>The information.</returns>
        public static string LegendInfo(int windowId, int legendInfoAttribute)
        {
            // Attributes outside 1 to 8 and non-positive window ids return an empty string without
            // calling Pro, so callers parsing the result see empty rather than a MapBasic error.
            if (windowId < 1 || legendInfoAttribute < 1 || legendInfoAttribute > 8)
            {
                return string.Empty;
            }
            return MapBasicHelper.EvalMapBasicCommand(String.Format("LegendInfo({0}, {1})", windowId, legendInfoAttribute));
        }

        /// <summary>
        /// Returns properties of Legend Widow frames.
        /// </summary>
        /// <param name="windowId">Id of the window.</param>
        /// <param name="frameId">Index of the frame in the legend window.</param>
        /// <param name="attribute">Attribute to read.</param>
        /// <returns>Legend frame properties.</returns>
        public static string LegendFrameInfo(int windowId, int frameId, int attribute)
        {
            // Same guard as LegendInfo: only attributes 1 to 27 and positive window and frame ids
            // reach Pro.
            if (windowId < 1 || frameId < 1 || attribute < 1 || attribute > 27)
            {
                return string.Empty;
            }
            return MapBasicHelper.EvalMapBasicCommand(String.Format("LegendFrameInfo({0}, {1}, {2})", windowId, frameId, attribute));
        }

        /// <summary>
        /// Returns style properties of a legend frame in Legend Maker (Format │ Legend) windows.
        /// </summary>
        /// <param name="windowId">Id of the window.</param>
        /// <param name="frameId">Index of the frame in the legend window.</param>
        /// <param name="styleId">Index of the style within a theme frame.</param>
        /// <param name="attribute">Attribute to read.</param>
        /// <returns>Legend frame style properties.</returns>
        public static string LegendFrameStyleInfo(int windowId, int frameId, int styleId, int attribute)
        {
            // Only attributes 1 to 5 and positive ids are evaluated; anything else yields an empty
            // string.
            if (windowId < 1 || frameId < 1 || styleId < 1 || attribute < 1 || attribute > 5)
            {
                return string.Empty;
            }
            return MapBasicHelper.EvalMapBasicCommand(String.Format("LegendStyleInfo({0}, {1}, {2}, {3})", windowId, frameId, styleId, attribute));
        }

        /// <summary>
        /// Utility method to check if the themed layer has a theme frame in the legend.
        /// </summary>
        /// <param name="mapWindowId">Id of the map window associated with the legend.</param>
        /// <param name="themeLayerId">Index of the frame in the legend window.</param>
        /// <param name="themeType">The theme type.</param>
        /// <param name="legendWindowId">Id of the legend window found.</param>
        /// <param name="themeFrameIndex">Index of the theme frame with in the legend window.</param>
        /// <returns>True if theme frame exists, otherwise false.</returns>
        private static bool HasThemeFrameInLegend(int mapWindowId, int themeLayerId, int themeType, out int legendWindowId, out int themeFrameIndex)
        {
            // Outputs are set to -1 before any early return so callers never read unassigned
            // values on a false result.
            legendWindowId = -1;
            themeFrameIndex = -1;
            if (mapWindowId < 1 || themeLayerId < 1)
            {
                return false;
            }

            switch (themeType)
            {
                // Only theme types 0 and 5 are searched; every other type returns false without
                // enumerating windows.
                case MapBasicConstants.THEME_TYPE_RANGES:
                case MapBasicConstants.THEME_TYPE_UNIQUE:
                    int numWindows = GetNumWindows();

                    // Pro window numbers are 1-based, so the loop runs from 1 to NumWindows
                    // inclusive.
                    for (int i = 1; i <= numWindows; i++)
                    {
                        int windowId = GetWindowId(i);
                        // Type 35 is the legend view window. LegendInfo attribute 1 is compared
                        // with the map window id so that only legends of this map are searched.
                        if (GetWindowType(windowId) == MapBasicConstants.WIN_LEGEND_DESIGNER && GetInt(LegendInfo(windowId, MapBasicConstants.LEGEND_INFO_MAP_ID)) == mapWindowId)
                        {

                            // LegendInfo attribute 3 is used as the frame count; frames are then
                            // walked 1-based.
                            int numFrames = GetInt(LegendInfo(windowId, MapBasicConstants.LEGEND_INFO_NUM_FRAMES));


                            for (int j = 1; j <= numFrames; j++)
                            {
                                int frameType = GetInt(LegendFrameInfo(windowId, j, MapBasicConstants.FRAME_INFO_TYPE));
                                if (frameType == MapBasicConstants.FRAME_TYPE_THEME /*Theme Frame Type*/)
                                {
                                    // LegendFrameInfo attribute 2 is compared with the layer id;
                                    // the first matching theme frame wins and later legends are
                                    // not examined.
                                    int associatedLayerId = GetInt(LegendFrameInfo(windowId, j, MapBasicConstants.FRAME_INFO_MAP_LAYER_ID));
                                    if (themeLayerId == associatedLayerId)
                                    {
                                        legendWindowId = windowId;
                                        themeFrameIndex = j;
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Utility method to check if the themed layer has individual value based thematics and when this is visible
        /// in the legend then all others category for the individual value based thematics is True. For other themes
        /// this function always returns false.
        /// </summary>
        /// <param name="mapWindowId">Id of the map window associated with the legend.</param>
        /// <param name="themeLayerId">Index of the frame in the legend window.</param>
        /// <param name="themeType">The theme type.</param>
        /// <returns>True If themes frame found and Style property category 'all others' is checked, otherwise false.</returns>
        public static bool IsLegendFrameAllOthersItemVisible(int mapWindowId, int themeLayerId, int themeType)
        {
            int legendWindowId, themeFrameIndex;
            if (!HasThemeFrameInLegend(mapWindowId, themeLayerId, themeType, out legendWindowId, out themeFrameIndex))
            {
                return false;
            }

            switch (themeType)
            {
                case MapBasicConstants.THEME_TYPE_RANGES:
                    // Attribute 13 is read as a style count and used directly as the last style
                    // index, so the style checked is the last one in the frame.
                    int numStyle = GetInt(LegendFrameInfo(legendWindowId, themeFrameIndex, MapBasicConstants.FRAME_INFO_NUM_STYLES));
                    // Style attribute 4 of that last style is converted to a boolean and returned.
                    return GetBoolean(LegendFrameStyleInfo(legendWindowId, themeFrameIndex, numStyle, MapBasicConstants.LEGEND_STYLE_INFO_ROW_VISIBLE));
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns the ID of the specified window.
        /// </summary>
        /// <param name="windowNum">Id of the window.</param>
        /// <returns>Returns the window id.</returns>
        public static int GetWindowId(int windowNum)
        {
            // A non-positive window num indicates an invalid window.
            return windowNum > 0 ? GetInt(MapBasicHelper.EvalMapBasicCommand(String.Format("WindowID({0})", windowNum))) : -1;
        }

        /// <summary>
        /// Returns the window type which can be:
        ///  Returns a pro window.
        ///  Returns an image where
        ///  IMAGE is 0
        ///  MAP is 1
        ///  BROWSER is 2
        ///  GRAPH is 3
        ///  LEGEND is 21
        ///  REPORT or LAYOUT is 22
        ///  LAYER CONTROL is 31
        ///  HELP is 32
        ///  TIME SLIDER is 33
        ///  PAN is 34
        ///  LEGEND VIEW WINDOW is 35
        ///  PARALLEL COORDINATE VIEW is 20000
        ///  STATISTICS is 20001
        ///  THEMATIC BUILDER is 20002
        ///  LAYOUT SIZER is 20003
        ///  WINDOW SPLITTER is 20004
        ///  BUFFER is 20005
        /// </summary>
        /// <param name="windowId">Id of the window.</param>
        /// <returns>Returns window type.</returns>
        public static int GetWindowType(int windowId)
        {
            // A non-positive window num indicates an invalid window.
            return windowId > 0 ? GetInt(MapBasicHelper.EvalMapBasicCommand(String.Format("WindowInfo({0}, {1})", windowId, MapBasicConstants.WIN_INFO_TYPE))) : -1;
        }
        /// <summary>
        /// Returns the title of the specified open map or browser window.
        /// </summary>
        /// <param name="windowId">Id of the window.</param>
        /// <returns>The name of the window.</returns>
        public static String GetWindowName(int windowId)
        {
            // Non-positive ids return an empty string without calling Pro, matching GetWindowId
            // and GetWindowType, which return -1.
            return windowId > 0 ? MapBasicHelper.EvalMapBasicCommand(String.Format("WindowInfo({0},{1})", windowId, MapBasicConstants.WIN_INFO_NAME)) : String.Empty;
        }


        /// <summary>
        /// foreach legend and map window returns the name of the workspace.
        /// </summary>
        /// <param name="windowId">Id of the window.</param>
        /// <returns>The name of the window.</returns>
        public static String GetWindowInfoWorkspace(int windowId)
        {
            return windowId > 0 ? MapBasicHelper.EvalMapBasicCommand(String.Format("WindowInfo({0}, {1})", windowId, MapBasicConstants.WIN_INFO_WORKSPACE)) : String.Empty;
        }
        /// <summary>
        /// Returns the current distance units from the session info, according to the following table ("km",
        /// "m", "cm", "mm", "mi", "ft", "in", "chain", "rod", "fath", "arcsec", "arcmin", "deg",
        /// "grad", "rad").
        /// </summary>
        /// <returns>Distance Unit.</returns>
        public static String GetSessionDistanceUnit()
        {
            string units = MapBasicHelper.EvalMapBasicCommand("SessionInfo(2)");
            // Upper-cased so callers compare against one case; a null or empty reply becomes an
            // empty string.
            return !string.IsNullOrEmpty(units) ? units.ToUpper() : string.Empty;
        }

        /// <summary>
        /// Sets the system default distance units.
        /// </summary>
        /// <param name="distanceUnit">The distance unit to set as system default.</param>
        public static void SetSessionDistanceUnit(String distanceUnit)
        {
            // Double quotes are doubled so the unit stays inside the MapBasic string literal. A
            // null unit formats as an empty literal.
            MapBasicHelper.RunMapBasicCommand(String.Format("Set Distance Units \"{0}\"", distanceUnit == null ? null : distanceUnit.Replace("\"", "\"\"")), true);
        }

        /// <summary>
        /// Returns the current paper units settin
        /// </summary>
        /// <returns>Paper Unit.</returns>
        public static String GetSessionPaperUnit()
        {
            string paperUnit = MapBasicHelper.EvalMapBasicCommand("SessionInfo(4)");
            return !string.IsNullOrEmpty(paperUnit) ? paperUnit.ToUpper() : string.Empty;
        }

        /// <summary>
        /// Return the current coordinate system string.
        /// </summary>
        /// <returns>Coordinate System String.</returns>
        public static String GetSessionCoordSys()
        {
            return MapBasicHelper.EvalMapBasicCommand("SessionInfo(1)");
        }
        /// <summary>
        /// Set the current coordinate system of the application.
        /// </summary>
        /// <param name="csys">The coordinate system to set in MI app.</param>
        public static void SetSessionCoordSys(String csys)
        {
            // The argument is inserted unquoted, so it must already be a complete "CoordSys ..."
            // clause for "Set" to accept it.
            MapBasicHelper.RunMapBasicCommand(String.Format("Set {0}", csys), true);
        }

        /// <summary>
        /// Displays a dialog in MapInfoPro with the information provided.
        /// </summary>
        /// <param name="title">The title of the popup to show.</param>
        /// <param name="message">The message to be displayed on the popup.</param>
        public static void ShowPopUp(String title, String message)
        {
            MapInfo.Types.NotificationObject no = new MapInfo.Types.NotificationObject();
            no.Title = title;
            no.Message = message;
            no.Type = MapInfo.Types.NotificationType.Info;
            // Throws NullReferenceException if Initialize has not been called.
            _mapInfoApplication.ShowNotification(no);
        }

        /// <summary>
        /// Displays a dialog in MapInfoPro with the information provided.
        /// </summary>
        /// <param name="title">The title of the popup to show.</param>
        /// <param name="unformattedMessage">The Unformatted message to be displayed on the popup.</param>
        /// <param name="args">Args for the unformatted string.</param>
        public static void ShowPopUp(String title, String unformattedMessage, params object[] args)
        {
            // Braces in the message are format placeholders, so literal braces must be doubled.
            InteropHelper.ShowPopUp(title, String.Format(unformattedMessage,args));
        }

        /// <summary>
        /// Converts a Pro SQL expression into a Spectrum Spatial SQL expression.
        /// </summary>
        /// <param name="expression">The SQL expression in MapBasic syntax.</param>
        /// <param name="tableAlias">The table alias used in the SQL expression.</param>
        /// <returns>A SQL expression for MapInfo Pro in API-SQL syntax.</returns>
        public static String ConvertProExpressionToSpatial(String expression, String tableAlias)
        {
            if (String.IsNullOrEmpty(expression))
            {
                throw new ArgumentNullException(nameof(expression));
            }

            if (String.IsNullOrEmpty(tableAlias))
            {
                throw new ArgumentNullException(nameof(tableAlias));
            }

            // Quotes are doubled because the expression is embedded in a double-quoted MapBasic
            // literal below.
            expression = expression.Replace("\"", "\"\"");

            // The alias is inserted unquoted as a table reference, not as a string.
            String multipartSpectrumSpatialExpression = MapBasicHelper.EvalMapBasicCommand(String.Format("MBToMISQL(\"{0}\", {1})", expression, tableAlias));
            // TableInfo attribute 29 is compared ordinally with the session coordinate system; an
            // exact match means no coordinate-system wrapping is needed.
            string tableCoordSysString = MiProTableInterop.TableInfo(tableAlias, MapBasicConstants.TAB_INFO_COORDSYS_CLAUSE);
            if (string.Equals(tableCoordSysString, CurrentSessionCoordinateSystem, StringComparison.InvariantCulture))
            {
                return multipartSpectrumSpatialExpression;
            }
            
            // When they differ, the expression is rewritten so that geometry literals carry the
            // session coordinate system.
            return MiCentroidExpressionNormalizer.MakeExpressionCoordinateSystemAware(multipartSpectrumSpatialExpression, GetCoordsysWithCodeSpaceName(CurrentSessionCoordinateSystem));
        }

        /// <summary>
        /// Returns "epsg:&lt;code&gt;" when Pro knows an EPSG code, otherwise "mapinfo:coordsys
        /// &lt;prj&gt;". Null or empty input is returned unchanged.
        /// </summary>
        public static string GetCoordsysWithCodeSpaceName(string coordSys)
        {
            if (!String.IsNullOrEmpty(coordSys))
            {
                // Escaping Quotes so that it is escaped later once it is passed as MB command.
                coordSys = coordSys.Replace("\"", "\"\"");

                String epsgCode = InteropHelper.CoordSysStringToEpsgCode(coordSys);
                // "-1" is the marker CoordSysStringToEpsgCode returns when evaluation failed; it
                // is treated like an empty code.
                if (!String.IsNullOrEmpty(epsgCode) && (!epsgCode.Equals("-1")))
                {
                    return "epsg:" + epsgCode;
                }

                // If this fallback fails too, CoordSysStringToPrj logs and throws
                // ArgumentException.
                return ("mapinfo:coordsys " + InteropHelper.CoordSysStringToPrj(coordSys));
            }
            return coordSys;
        }

        /// <summary>
        /// Converts the input distance from one unit to another using QuantityTypes Library.
        /// </summary>
        /// <param name="inputDistance">Input Distance.</param>
        /// <param name="outputUnits">Output Unit.</param>
        /// <param name="inputUnits">Input Unit.</param>
        /// <returns>Converted Distance Value.</returns>
        public static double ConvertUnits(double inputDistance, string outputUnits, string inputUnits)
        {
            // Example: ConvertUnits(1, "m", "km") multiplies 1 by one kilometre and converts to
            // metres, giving 1000. Unrecognised names on either side are treated as miles.
            return (inputDistance * GetQuantityLengthUnits(inputUnits)).ConvertTo(GetQuantityLengthUnits(outputUnits));
        }

        /// <summary>
        /// Returns the QuantityType Length Unit equivalent of the MapInfo Length Unit.
        /// </summary>
        /// <param name="inputUnits">Input MapInfo Unit.</param>
        /// <returns>QuantityType Length Unit equivalent.</returns>
        public static QuantityTypes.Length GetQuantityLengthUnits(string inputUnits)
        {
            // Matching is case-insensitive. A null unit throws NullReferenceException.
            switch (inputUnits.ToLower())
            {
                //MI UI options first each variety of name.
                //MICollect options second to be safe.
                case "in":
                case "inches":
                    return QuantityTypes.Length.Inch;
                case "ft":
                case "feet":
                    return QuantityTypes.Length.Foot;
                case "yd":
                case "yards":
                    return QuantityTypes.Length.Yard;
                case "mi":
                case "miles":
                    return QuantityTypes.Length.Mile;
                case "cm":
                case "centimeters":
                    return QuantityTypes.Length.Centimetre;
                case "mm":
                case "millimeters":
                    return QuantityTypes.Length.Millimetre;
                case "m":
                case "meters":
                    return QuantityTypes.Length.Metre;
                case "km":
                case "kilometers":
                    return QuantityTypes.Length.Kilometre;
                case "sft":
                case "survey ft":
                case "survey feet":
                    return QuantityTypes.Length.SurveyFeet;
                case "ch":
                case "chains":
                    return QuantityTypes.Length.Chains;
                case "nmi":
                case "nautical miles":
                    return QuantityTypes.Length.NauticalMile;
                case "rd":
                case "rods":
                    return QuantityTypes.Length.Rods;
                case "p":
                case "pa":
                case "pica":
                case "picas":
                    return QuantityTypes.Length.Picas;
                case "pt":
                case "points":
                    return QuantityTypes.Length.Points;
                case "li":
                case "lnk":
                case "links":
                    return QuantityTypes.Length.Links;
                default:
                    // Any unrecognised name silently maps to miles instead of failing, so typos
                    // give wrong magnitudes rather than errors.
                    return QuantityTypes.Length.Mile;
            }
        }

        /// <summary>
        /// Method to check if MapInfo Pro 16.0.1 or greater.
        /// </summary>
        /// <returns>True if 16.0.1 or greater otherwise false.</returns>
        public static bool IsMapInfoPro1601VersionOrGreater()
        {
            // The version is compared as an integer, where 1601 means 16.0.1.
            return (GetMapInfoProVersion() >= MAPINFOPRO1601_VERSION);
        }

        /// <summary>
        /// Get the Version number of the current MapInfoPro Instance.
        /// </summary>
        /// <returns>The Version number of the current MapInfoPro instance.</returns>
        private static int GetMapInfoProVersion()
        {
            // SystemInfo(19) is read and parsed with GetInt for this comparison.
            return GetInt(MapBasicHelper.EvalMapBasicCommand("SystemInfo(" + MapBasicConstants.SYS_INFO_MIFULLVERSION.ToString() + ")"));
        }

        /// <summary>
        /// Converts the MapInfo style coordsys string to EpsgCoordSys string.
        /// </summary>
        /// <param name="coordSys">MapInfo style coordsys string.</param>
        /// <returns>EpsgCoordSys string.</returns>
        private static String CoordSysStringToEpsgCode(String coordSys)
        {
            bool errorOccurred;

            // A MapBasic evaluation error is reported through the flag rather than an exception.
            String epsgCode = MapBasicHelper.EvalMapBasicCommand(String.Format("CoordSysStringToEPSG(\"{0}\")", coordSys), out errorOccurred);

            // "-1" is returned on error so GetCoordsysWithCodeSpaceName can tell it apart from a
            // real code.
            return errorOccurred ? "-1" : epsgCode;
        }

        /// <summary>
        /// Converts the MapInfo style coordsys string to prj string.
        /// </summary>
        /// <param name="coordSys">MapInfo style coordsys string.</param>
        /// <returns>prj string.</returns>
        private static String CoordSysStringToPrj(String coordSys)
        {
            bool errorOccurred;

            String prjString = MapBasicHelper.EvalMapBasicCommand(String.Format("CoordSysStringToPRJ$(\"{0}\")", coordSys), out errorOccurred);
            if(errorOccurred)
            {
                Log.Error(LoggingStrings.L1074 + coordSys);
                // The error is logged before it is thrown, so it is recorded even if a caller
                // swallows the exception.
                throw new ArgumentException(LoggingStrings.L1074 + coordSys);
            }
            return prjString;
        }
        #endregion
    }
}
