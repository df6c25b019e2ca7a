/*
 * Builds MapBasic query strings such as LayerInfo, ThemeInfo and LayerControlSelectionInfo, checks
 * their numeric arguments in the private RunCommand overloads, and evaluates them through
 * MapBasicHelper. Its static host reference must be set first by Initialize here or in another
 * class. Each query returns the host's answer as a string, and an empty string both for rejected
 * arguments and for failed evaluations; callers parse numbers with TypesUtils.GetInt. The
 * higher-level methods combine these queries: GetSelectedLayerInfo turns a Layer Control selection
 * into window, layer, alias and type, ThemeClosestNormalLayerId scans upward past theme layers,
 * and GetAssociatedThemeInfos scans downward from a regular layer, collecting theme descriptions
 * and recording unsupported cases.
 */
#region using

using System;
using System.Collections.Generic;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.MiProInterOp.ObjectInfo.Maps;
using ObdaLor.Common;
using ObdaLor.Common.Properties;
using ObdaLor.Common.Utils;

#endregion

namespace ObdaLor.MiProInterOp
{
    /// <summary>
    /// Serves as a wrapper for executing map basic functions.
    /// </summary>
    public class MiProLayerInterop
    {
        /// <summary>
        /// Initializes the specified map information application.
        /// </summary>
        /// <param name="mapInfoApplication">The map information application.</param>
        /// <exception cref="System.ArgumentNullException">mapInfoApplication</exception>
        public static void Initialize(MapInfo.Types.IMapInfoPro mapInfoApplication)
        {
            if (mapInfoApplication == null)
                throw new ArgumentNullException("mapInfoApplication");

            // This sets the same static host that MiProFileUtilities and MiProMapInterop set, so
            // the latest call wins for all of them.
            MapBasicHelper.Initialize(mapInfoApplication);
        }

        /// <summary>
        /// Gets the type of the layer.
        /// </summary>
        /// <param name="layerType">Type of the layer.</param>
        /// <returns>LayerType.</returns>
        /// <remarks>
        /// The type of layer in the Layer Control item. Values are:
        /// 0 = map, 
        /// 1 = layer, 
        /// 2 = group layer, 
        /// 3 = style override, 
        /// 4 = label override.
        /// </remarks>
        public static LayerType GetLayerType(int layerType)
        {
            // Translates Layer Control selection type codes into LayerType; this is a lookup, not
            // a cast, so the enum's own numbering does not need to match the host codes.
            switch (layerType)
            {
                case MapBasicConstants.LC_SEL_INFO_TYPE_MAP:
                    return LayerType.Map;                    
                case MapBasicConstants.LC_SEL_INFO_TYPE_LAYER:
                    return LayerType.Layer;                    
                case MapBasicConstants.LC_SEL_INFO_TYPE_GROUPLAYER:
                    return LayerType.GroupLayer;                    
                case MapBasicConstants.LC_SEL_INFO_TYPE_STYLE_OVR:
                    return LayerType.StyleOverride;                    
                case MapBasicConstants.LC_SEL_INFO_TYPE_LABEL_OVR:
                    return LayerType.LabelOverride;                    
            }
            // Any code not listed above maps to Unknown rather than throwing.
            return LayerType.Unknown;

        }

        /// <summary>
        /// Gets the number of selected items on layer control.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int GetNumSelectedItemsOnLayerControl()
        {
            // Asks the host how many items are selected in Layer Control and parses the answer to
            // an int.
            return TypesUtils.GetInt(MapBasicHelper.EvalMapBasicCommand(string.Format("LayerControlInfo({0})", MapBasicConstants.LC_INFO_SEL_COUNT)));
        }

        /// <summary>
        /// Layers the control selection information.
        /// </summary>
        /// <param name="selectionIndex">Index of the selection.</param>
        /// <param name="layerControlSelectionInfoAttribute">The layer control selection information attribute.</param>
        /// <returns>System.String.</returns>
        public static string LayerControlSelectionInfo(int selectionIndex, int layerControlSelectionInfoAttribute)
        {
            // Selection indexes start at 1, and the attribute must lie between 1 and
            // LC_SEL_INFO_MAX_DEFINES; otherwise the host is not called.
            if (selectionIndex <= 0 || layerControlSelectionInfoAttribute <= 0 || layerControlSelectionInfoAttribute > MapBasicConstants.LC_SEL_INFO_MAX_DEFINES)
                return string.Empty;

            return
                MapBasicHelper.EvalMapBasicCommand(string.Format("LayerControlSelectionInfo({0}, {1})",
                                                                 selectionIndex,
                                                                 layerControlSelectionInfoAttribute));
        }

        /// <summary>
        /// Evaluates and returns the LayerInfo
        /// </summary>
        /// <param name="windowId"></param>
        /// <param name="layerNumber"></param>
        /// <param name="layerInfoAttribute"></param>
        /// <returns></returns>
        public static string LayerInfo(int windowId, int layerNumber, int layerInfoAttribute)
        {
            // Goes through the three-number RunCommand, which needs windowId > 0 and an attribute
            // from 1 to LAYER_INFO_MAX_DEFINES but accepts layer number 0.
            return (RunCommand("LayerInfo({0}, {1}, {2})", windowId,
                layerNumber, layerInfoAttribute, MapBasicConstants.LAYER_INFO_MAX_DEFINES));
        }

        /// <summary>
        /// Retrieves more information about selected layers (prior Shift+S, Layer Selection Info)
        /// </summary>
        /// <param name="selectionIndex"></param>
        /// <param name="mapWindowId"></param>
        /// <param name="layerId"></param>
        /// <param name="layerTableAlias"></param>
        /// <param name="layerType"></param>
        public static void GetSelectedLayerInfo(int selectionIndex, out int mapWindowId, out int layerId, out string layerTableAlias, out int layerType)
        {
            // All outputs are set before the early return, so an invalid index leaves an empty
            // alias and zeros.
            layerTableAlias = string.Empty;
            mapWindowId = 0;
            layerId = 0;
            layerType = 0;
            if (selectionIndex <= 0) return;

            // Two host queries on the same selection supply the window id and the layer number.
            mapWindowId = TypesUtils.GetInt(LayerControlSelectionInfo(selectionIndex, (int)LayerAttributes.SelectionInfoAttributes.MapWindowId));

            layerId = TypesUtils.GetInt(LayerControlSelectionInfo(selectionIndex, (int)LayerAttributes.SelectionInfoAttributes.LayerNumber));
            // Layer number 0 is treated as the map entry itself: layerType gets the MapType code
            // directly without asking the host, and the alias stays empty.
            if (layerId == 0)
            {
                layerType = (int)LayerAttributes.LayerInfoAttributes.MapType;
            }
            else
            {
                layerType = TypesUtils.GetInt(LayerInfo(mapWindowId, layerId, (int)LayerAttributes.LayerInfoAttributes.Type));
                // For a theme layer, the alias comes from the theme's base table rather than from
                // the layer's own alias.
                if (layerType == (int)LayerAttributes.LayerInfoAttributes.ThemeOverrideType)
                {
                    layerTableAlias = ThemeInfo(mapWindowId, layerId, (int)LayerAttributes.ThemeInfoAttributes.BaseTable);                    
                }
                else
                {
                    layerTableAlias = LayerInfo(mapWindowId, layerId, (int)LayerAttributes.LayerInfoAttributes.LayerInfoAlias);
                }
            }
        }

        /// <summary>
        /// Tries to get the closest normal layer id associated to a theme layer.
        /// </summary>
        /// <param name="windowId">The window id.</param>
        /// <param name="layerNumber">The theme layer number.</param>
        /// <returns></returns>
        public static int ThemeClosestNormalLayerId(int windowId, int layerNumber)
        {
            // -1 is returned when the given layer is not a theme.
            var normalLayerId = -1;
            // If it is a Theme, try to get the closest normal layer id
            if (GetLayerType(windowId, layerNumber) == (int)LayerAttributes.LayerInfoAttributes.ThemeOverrideType)
            {
                var normalLayerIdFound = false;
                var lid = layerNumber;
                // Steps to higher layer numbers one at a time, passing over theme or other layers,
                // until a regular layer appears. Example: a theme at 3, another theme at 4 and a
                // regular layer at 5 give 5.
                while (!normalLayerIdFound)
                {
                    lid++;
                    var type = GetLayerType(windowId, lid);
                    if (type == (int)LayerAttributes.LayerInfoAttributes.RegularType)
                    {
                        normalLayerId = lid;
                        normalLayerIdFound = true;
                    }
                }
            }
            return normalLayerId;
        }
        /// <summary>
        /// Gets the associated theme infos.
        /// </summary>
        /// <param name="layerInfo">The layer information.</param>
        /// <param name="mapperNotSupportedInfos">The mapper not supported infos.</param>
        /// <param name="scaleToZoomRatio">The scale to zoom ratio.</param>
        /// <returns></returns>
        public static List<MiProThemeInfo> GetAssociatedThemeInfos(MiProLayerInfo layerInfo, MiProMapperNotSupportedInfos mapperNotSupportedInfos, double scaleToZoomRatio)
        {
            // Themes are looked for only below a regular layer other than layer 1, so any other
            // start returns an empty list.
            var themeInfos = new List<MiProThemeInfo>();
            var winId = layerInfo.WINDOW_ID;
            var layId = layerInfo.LAYER_ID;

            // Get the type of the layer 
            var type = GetLayerType(winId, layId);
            // Only if the first layer (features) is a normal layer but not the layer #1
            if (type == (int)LayerAttributes.LayerInfoAttributes.RegularType && layId > 1)
            {
                // Get the layer id of the previous theme associated to it.
                var themeDone = false;
                // themeId starts at the layer itself and is decreased before each query, so the
                // first layer checked is layId - 1.
                var themeId = layId;
                // The scan moves toward layer 1 and adds themes nearest-first. Layers that are
                // neither theme nor regular are passed over, and the first regular layer ends the
                // scan.
                while (!themeDone)
                {
                    themeId--;
                    type = GetLayerType(winId, themeId);
                    if (type == (int)LayerAttributes.LayerInfoAttributes.ThemeOverrideType)
                    {
                        // Keep the id of the associated theme to the current layer
                        var associatedThemeId = themeId;
                        MiProThemeInfo themeInfo = null;

                        // Get the theme information of the associated theme
                        var themeType = TypesUtils.GetInt(ThemeInfo(winId, associatedThemeId, (int)LayerAttributes.ThemeInfoAttributes.Type));
                        // Only range, individual-value and dot-density themes get an info object;
                        // other theme types leave it null and are skipped without any warning.
                        if (themeType == (int)LayerAttributes.ThemeInfoAttributes.RangeTheme)
                        {
                            themeInfo = new MiProRangeThemeInfo(winId, associatedThemeId);
                        }
                        else if (themeType == (int)LayerAttributes.ThemeInfoAttributes.IndividualValue)
                        {
                            themeInfo = new MiProIndividualThemeInfo(winId, associatedThemeId);                            
                        }
                        else if (themeType == (int)LayerAttributes.ThemeInfoAttributes.DotDensity)
                        {
                            themeInfo = new MiProDotDensityThemeInfo(winId, associatedThemeId);
                        }

                        if (themeInfo != null)
                        {
                            // USE_SCALE is copied from the layer before the zoom check, whatever
                            // its value.
                            themeInfo.USE_SCALE = layerInfo.USE_SCALE;
                            // Zoom limits are rescaled only when the layer uses scale and the
                            // theme has a zoom constraint. Example: limits 2000 and 8000 with a
                            // ratio of 0.5 become 1000 and 4000.
                            if (layerInfo.USE_SCALE && themeInfo.THEME_INFO_HAS_ZOOM_CONSTRAINT)
                            {
                                themeInfo.THEME_INFO_ZOOM_MIN *= scaleToZoomRatio;
                                themeInfo.THEME_INFO_ZOOM_MAX *= scaleToZoomRatio;
                            }

                            // Add the current theme info
                            if (IsThemeSupportedBySpectrumSpatial(themeInfo))
                            {
                                // case Theme replace style is off => not supported for Range and Individual Value.
                                var isThemeReplaceStyleNotSupported = false;
                                // With replace-style off, a range or individual-value theme gets a
                                // warning, but it is still added to the result below.
                                if (themeInfo.THEME_INFO_TYPE == (int)LayerAttributes.ThemeInfoAttributes.RangeTheme)
                                {
                                    isThemeReplaceStyleNotSupported = !((MiProRangeThemeInfo)themeInfo).RANGETHEME_INFO_REPLACE_STYLE;
                                }
                                if (themeInfo.THEME_INFO_TYPE == (int)LayerAttributes.ThemeInfoAttributes.IndividualValue)
                                {
                                    isThemeReplaceStyleNotSupported = !((MiProIndividualThemeInfo)themeInfo).INDIVTHEME_INFO_REPLACE_STYLE;
                                }
                                if (isThemeReplaceStyleNotSupported)
                                {
                                    // The theme layer's filter clause goes into the warning
                                    // together with the layer alias.
                                    string mapperFeaturesInfo = MiProLayerInterop.LayerInfo(layerInfo.WINDOW_ID, associatedThemeId, (int)LayerAttributes.LayerInfoAttributes.FilterClause);
                                    MiProNotSupportedStatusInfo themeReplaceStyleNotSupported = new MiProNotSupportedStatusInfo(associatedThemeId, Resources.Unsupported_Theme_Replace_Style_Title, Resources.Unsupported_Theme_Replace_Style, layerInfo.LAYER_INFO_ALIAS, mapperFeaturesInfo, Resources.Unsupported_Theme_Replace_Style_Suggestion, null, ErrorSeverity.Warning);
                                    mapperNotSupportedInfos.AddLayerUnsupportedInfo(layerInfo, themeReplaceStyleNotSupported, false);
                                }
                                themeInfos.Add(themeInfo);
                            }
                            else
                            {
                                // Unsupported themes are left out of the result. Instead, their
                                // unsupported expressions joined by commas, plus the theme layer's
                                // filter clause, are recorded as a warning.
                                var expressions = themeInfo.GetUnsupportedExpressions();
                                var unsupportedExpressions = string.Join(",", expressions);
                                var miProThemeCriteria = MiProLayerInterop.LayerInfo(winId, associatedThemeId, (int)LayerAttributes.LayerInfoAttributes.FilterClause);
                                var miProNotSupportedStatusInfo = new MiProNotSupportedStatusInfo(associatedThemeId,
                                    Resources.Unsupported_Theme_Expression_Title,
                                    Resources.Unsupported_Theme_Expression,
                                    layerInfo.LAYER_INFO_ALIAS,
                                    miProThemeCriteria,
                                    unsupportedExpressions, Resources.Unsupported_Theme_Expression_Suggestion, null, ErrorSeverity.Warning);
                                mapperNotSupportedInfos.AddLayerUnsupportedInfo(layerInfo, miProNotSupportedStatusInfo, false);
                            }
                        }
                    }
                    // Stop the loop if we reach a non-theme layer
                    else if (type == (int)LayerAttributes.LayerInfoAttributes.RegularType)
                    {
                        // The first regular layer below the start marks the end of its themes.
                        themeDone = true;
                    }

                }
            }

            return themeInfos;
        }
        

        /// <summary>
        /// Determines whether [is theme supported by spectrum spatial] [the specified mi pro theme information].
        /// </summary>
        /// <param name="miProThemeInfo">The mi pro theme information.</param>
        /// <returns><c>true</c> if [is theme supported by spectrum spatial] [the specified mi pro theme information]; otherwise, <c>false</c>.</returns>
        public static bool IsThemeSupportedBySpectrumSpatial(MiProThemeInfo miProThemeInfo)
        {
            // A theme counts as supported only when it has at least one expression; null counts as
            // zero.
            var numberOfSupportedExpressionsInThemeStyles = miProThemeInfo != null ? miProThemeInfo.THEME_INFO_EXPRESSIONS_COUNT : 0;
            return (numberOfSupportedExpressionsInThemeStyles > 0);
        }

        /// <summary>
        /// Evaluates and returns the ThemeInfo
        /// </summary>        
        /// <param name="windowId"></param>
        /// <param name="thematicLayerNumber"></param>
        /// <param name="themeInfoAttribute"></param>
        /// <returns></returns>
        public static string ThemeInfo(int windowId, int thematicLayerNumber, int themeInfoAttribute)
        {
            // Like the other single-attribute queries, this uses the three-number RunCommand, so
            // thematic layer number 0 passes the check.
            return (RunCommand("ThemeInfo({0}, {1}, {2})", windowId, thematicLayerNumber, themeInfoAttribute, MapBasicConstants.THEME_INFO_MAX_DEFINES));
        }

        public static string ThemeItemInfo(int windowId, int thematicLayerNumber, int themeItemNumber, int themeInfoItemAttribute)
        {
            // The item queries use the four-number RunCommand: window, layer and item must all be
            // positive, and the attribute must lie between 1 and its maximum.
            return(RunCommand("ThemeItemInfo({0}, {1}, {2}, {3})", windowId, thematicLayerNumber, themeItemNumber, themeInfoItemAttribute, MapBasicConstants.THEME_ITEM_INFO_MAX_DEFINES));
        }

        public static string ThemeExpressionInfo(int windowId, int thematicLayerNumber, int themeExpressionNumber, int themeExpressionInfoAttribute)
        {
            return (RunCommand("ThemeExpressionInfo({0}, {1}, {2}, {3})", windowId, thematicLayerNumber, themeExpressionNumber, themeExpressionInfoAttribute, MapBasicConstants.THEME_EXPRESSION_INFO_MAX_DEFINES));
        }

        public static string RangeThemeInfo(int windowId, int thematicLayerNumber, int themeInfoAttribute)
        {
            return (RunCommand("RangeThemeInfo({0}, {1}, {2})", windowId, thematicLayerNumber, themeInfoAttribute, MapBasicConstants.RANGETHEME_INFO_MAX_DEFINES));
        }

        public static string RangeThemeItemInfo(int windowId, int thematicLayerNumber, int themeItemNumber, int themeInfoItemAttribute)
        {
            return (RunCommand("RangeThemeItemInfo({0}, {1}, {2}, {3})", windowId, thematicLayerNumber, themeItemNumber, themeInfoItemAttribute, MapBasicConstants.RANGETHEME_ITEM_INFO_MAX_DEFINES));
        }

        public static string IndividualThemeInfo(int windowId, int thematicLayerNumber, int themeInfoAttribute)
        {
            return (RunCommand("IndividualThemeInfo({0}, {1}, {2})", windowId, thematicLayerNumber, themeInfoAttribute, MapBasicConstants.INDIVTHEME_INFO_MAX_DEFINES));
        }

        public static string IndividualThemeItemInfo(int windowId, int thematicLayerNumber, int themeItemNumber, int themeInfoItemAttribute)
        {
            return (RunCommand("IndividualThemeItemInfo({0}, {1}, {2}, {3})", windowId, thematicLayerNumber, themeItemNumber, themeInfoItemAttribute, MapBasicConstants.INDIVTHEME_ITEM_INFO_MAX_DEFINES));
        }

        public static string DotDensityThemeInfo(int windowId, int thematicLayerNumber, int themeInfoAttribute)
        {
            return (RunCommand("DotDensityThemeInfo({0}, {1}, {2})", windowId, thematicLayerNumber, themeInfoAttribute, MapBasicConstants.DOTDENSITYTHEME_INFO_MAX_DEFINES));
        }

        public static string GraduatedThemeInfo(int windowId, int thematicLayerNumber, int themeInfoAttribute)
        {
            return (RunCommand("GraduatedThemeInfo({0}, {1}, {2})", windowId, thematicLayerNumber, themeInfoAttribute, MapBasicConstants.GRADUATEDTHEME_INFO_MAX_DEFINES));
        }

        public static string BarChartThemeInfo(int windowId, int thematicLayerNumber, int themeInfoAttribute)
        {
            return (RunCommand("BarChartThemeInfo({0}, {1}, {2})", windowId, thematicLayerNumber, themeInfoAttribute, MapBasicConstants.BARCHARTTHEME_INFO_MAX_DEFINES));
        }

        public static string GroupLayerInfo(int windowId, int groupLayerId, int groupLayerAttribute)
        {
            // Group layer id 0 passes here, because the three-number check only rejects negative
            // layer numbers.
            return (RunCommand("GroupLayerInfo({0}, {1}, {2})", windowId, groupLayerId, groupLayerAttribute, MapBasicConstants.GROUPLAYER_INFO_MAX_DEFINES));
        }

        public static string BarChartThemeItemInfo(int windowId, int thematicLayerNumber, int themeItemNumber, int themeInfoItemAttribute)
        {
            return (RunCommand("BarChartThemeItemInfo({0}, {1}, {2}, {3})", windowId, thematicLayerNumber, themeItemNumber, themeInfoItemAttribute, MapBasicConstants.BARCHARTTHEME_ITEM_INFO_MAX_DEFINES));
        }

        public static string PieChartThemeInfo(int windowId, int thematicLayerNumber, int themeInfoAttribute)
        {
            return (RunCommand("PieChartThemeInfo({0}, {1}, {2})", windowId, thematicLayerNumber, themeInfoAttribute, MapBasicConstants.PIECHARTTHEME_INFO_MAX_DEFINES));
        }

        public static string PieChartThemeItemInfo(int windowId, int thematicLayerNumber, int themeItemNumber, int themeInfoItemAttribute)
        {
            return (RunCommand("PieChartThemeItemInfo({0}, {1}, {2}, {3})", windowId, thematicLayerNumber, themeItemNumber, themeInfoItemAttribute, MapBasicConstants.PIECHARTTHEME_ITEM_INFO_MAX_DEFINES));
        }

        public static string StyleOverrideInfo(int windowId, int layerNumber, int styleOverrideIndex, int styleOverrideInfoAttribute)
        {
            return (RunCommand("StyleOverrideInfo({0}, {1}, {2}, {3})", windowId, layerNumber, styleOverrideIndex, styleOverrideInfoAttribute, MapBasicConstants.STYLE_OVR_INFO_MAX_DEFINES));
        }

        public static string StyleInfo(int windowId, int layerNumber, int styleOverrideIndex, int passIndex, int styleInfoAttribute)
        {
            // This uses the five-number RunCommand. The two constants are the lower and upper
            // bounds for styleInfoAttribute, and both the override index and the pass index must
            // be positive.
            return (RunCommand("LayerStyleInfo({0}, {1}, {2}, {3}, {4})", windowId, layerNumber, styleOverrideIndex, passIndex, styleInfoAttribute, MapBasicConstants.STYLE_OVR_INFO_LINE, MapBasicConstants.STYLE_OVR_INFO_FONT));
        }

        public static string LabelOverrideInfo(int windowId, int layerNumber, int labelOverrideIndex, int labelOverrideInfoAttribute)
        {
            return (RunCommand("LabelOverrideInfo({0}, {1}, {2}, {3})", windowId, layerNumber, labelOverrideIndex, labelOverrideInfoAttribute, MapBasicConstants.LBL_OVR_INFO_MAX_DEFINES));
        }

        public static string LayerListInfo(int windowId, int listingLayerNumber, int attribute)
        {
            // Listing layer number 0 is accepted, like any three-number query.
            return (RunCommand("LayerListInfo({0}, {1}, {2})", windowId, listingLayerNumber, attribute, MapBasicConstants.LAYERLIST_INFO_MAX_DEFINES));
        }

        /// <summary>
        /// string.Format fills {0}, {1} and {2} in that order. A failed guard returns an empty
        /// string without asking the host, which callers cannot tell apart from a host error.
        /// </summary>
        private static string RunCommand(string command, int windowId, int layerNumber, int attributeInfo, int maxDefines)
        {
            if (string.IsNullOrEmpty(command) || windowId <= 0 || layerNumber < 0 || attributeInfo <= 0 || attributeInfo > maxDefines) return string.Empty;                
            return (MapBasicHelper.EvalMapBasicCommand(string.Format(command, windowId, layerNumber, attributeInfo)));
        }

        /// <summary>
        /// Unlike the three-number version, this one also requires a positive layer number.
        /// </summary>
        private static string RunCommand(string command, int windowId, int layerNumber, int itemNumber, int itemAttributeInfo, int maxDefines)
        {
            if (string.IsNullOrEmpty(command) || windowId <= 0 || layerNumber <= 0 || itemNumber <= 0 || itemAttributeInfo <= 0 || itemAttributeInfo > maxDefines) return string.Empty;                
            return (MapBasicHelper.EvalMapBasicCommand(string.Format(command, windowId, layerNumber, itemNumber, itemAttributeInfo)));
        }

        /// <summary>
        /// Here the attribute has an explicit lower bound instead of 1, so a query can accept any
        /// chosen range of codes.
        /// </summary>
        private static string RunCommand(string command, int windowId, int layerNumber, int itemNumber, int subItemNumber, int itemAttributeInfo, int minDefines, int maxDefines)
        {
            if (string.IsNullOrEmpty(command) || windowId <= 0 || layerNumber <= 0 || itemNumber <= 0 || subItemNumber <= 0 || itemAttributeInfo < minDefines || itemAttributeInfo > maxDefines) return string.Empty;                
            return (MapBasicHelper.EvalMapBasicCommand(string.Format(command, windowId, layerNumber, itemNumber, subItemNumber, itemAttributeInfo)));
        }

        /// <summary>
        /// Gets the type of the layer.
        /// </summary>
        /// <param name="windowId">The window id.</param>
        /// <param name="layerNumber">The layer number.</param>
        /// <returns>System.Int32.</returns>
        public static int GetLayerType(int windowId, int layerNumber)
        {
            // Returns the raw LayerInfo type code for comparison with LayerAttributes codes such
            // as RegularType and ThemeOverrideType; unlike GetLayerType(int), it does not map to
            // an enum.
            return TypesUtils.GetInt(LayerInfo(windowId, layerNumber, (int)LayerAttributes.LayerInfoAttributes.Type));
        }

        /// <summary>
        /// Results of GetLayerType(int); Unknown covers any Layer Control type code without its own
        /// case.
        /// </summary>
        public enum LayerType
        {
            Map,
            Layer,
            GroupLayer,
            StyleOverride,
            LabelOverride,
            Unknown
        }

        /// <summary>
        /// LayerListInfo attribute codes and the item types it reports.
        /// </summary>
        public enum LayerListInfoCode
        {
            /// <summary>
            /// Each member takes its MapBasicConstants value, so casting it to int gives the code
            /// the host expects.
            /// </summary>
            LAYERLIST_INFO_TYPE = MapBasicConstants.LAYERLIST_INFO_TYPE,
            LAYERLIST_INFO_LAYERID = MapBasicConstants.LAYERLIST_INFO_LAYER_ID,
            LAYERLIST_INFO_GROUPLAYERINDEX = MapBasicConstants.LAYERLIST_INFO_GROUPLAYER_ID,
            LAYERLIST_INFO_TYPE_NORMAL = MapBasicConstants.LAYERLIST_INFO_TYPE_LAYER,
            LAYERLIST_INFO_TYPE_GROUPLAYER = MapBasicConstants.LAYERLIST_INFO_TYPE_GROUP
        }

        /// <summary>
        /// Theme types as ThemeInfo reports them.
        /// </summary>
        public enum ThemeLayerType
        {
            /// <summary>
            /// Each member equals the MapBasic theme type constant, so a parsed ThemeInfo type
            /// answer can be compared with or cast to this enum.
            /// </summary>
            THEME_LAYER_TYPE_RANGED = MapBasicConstants.THEME_TYPE_RANGES,
            THEME_LAYER_TYPE_GRADUATED = MapBasicConstants.THEME_TYPE_GRADUATED,
            THEME_LAYER_TYPE_DOT_DENSITY = MapBasicConstants.THEME_TYPE_DOTDENSITY,
            THEME_LAYER_TYPE_INDIVIDUAL = MapBasicConstants.THEME_TYPE_UNIQUE,
            THEME_LAYER_TYPE_GRID = MapBasicConstants.THEME_TYPE_GRID
        }

        public enum MiproLayerInfoType
        {
            /// <summary>
            /// LayerInfo type codes for thematic and grid-line layers, taken from
            /// MapBasicConstants.
            /// </summary>
            MIPRO_LAYER_INFO_TYPE_THEME = MapBasicConstants.LAYER_INFO_TYPE_THEMATIC,
            MIPRO_LAYER_INFO_TYPE_GRIDLINE = MapBasicConstants.LAYER_INFO_TYPE_GRIDLINE
        }

        public enum ThemeInfoCode
        {
            /// <summary>
            /// The attribute code to pass to ThemeInfo to read a theme's type.
            /// </summary>
            THEME_INFO_LAYERTYPE = MapBasicConstants.THEME_INFO_TYPE
        }

        public enum LayerInfoCode
        {
            /// <summary>
            /// The layer's name, which is the name of its table.
            /// </summary>
            LAYER_INFO_NAME = MapBasicConstants.LAYER_INFO_NAME
        }
    }
}
