/*
 * Builds an in-memory snapshot of one map-window layer by querying the host through
 * MiProLayerInterop, keyed by a window id and a layer id. The full constructor stores the scale
 * ratio, the scale flag and the shared not-supported collector, then runs Populate. Populate reads
 * the general settings, and then either the raster adjustments or the label, global-override and
 * zoom-range-override settings. Theme handling comes last: it builds a graduated, bar or pie theme
 * object for theme layers, or gathers the associated themes for other layers. Unsupported features
 * found along the way are added to the shared collector with Information severity.
 */
using ObdaLor.Common;
using ObdaLor.Common.Utils;
using ObdaLor.MiProInterOp.ObjectInfo.Maps;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ObdaLor.MiProInterOp.ObjectInfo.Layers
{
    /// <summary>
    /// Holds the layer settings as public settable properties. They are filled during construction,
    /// and no member here refreshes them later; only IsAnyAssociatedThemeVisible queries the host
    /// live.
    /// </summary>
    public class MiProLayerInfo : ICloneable
    {
        #region Constructor

        /// <summary>
        /// Leaves every property at its default and the collector null, and makes no host query, so
        /// LABEL_OVERRIDES, STYLE_OVERRIDES and LAYER_THEMES all stay null.
        /// </summary>
        public MiProLayerInfo()
        {
        }

        /// <summary>
        /// Passes the default ratio from MiProMapperInfo and USE_SCALE false. Override and theme
        /// zoom bounds therefore stay unscaled, while layer and label zoom bounds are still
        /// multiplied by the default ratio.
        /// </summary>
        public MiProLayerInfo(int windowId, int layerId, MiProMapperNotSupportedInfos miProMapperNotSupportedInfos)
            : this(windowId, layerId, miProMapperNotSupportedInfos, MiProMapperInfo.DEFAULT_SCALE_TO_ZOOM_RATIO, false)
        {
        }

        /// <summary>
        /// The assignments before Populate must stay in this order, because Populate reports to the
        /// collector, multiplies zoom bounds by SCALE_TO_ZOOM_RATIO and copies USE_SCALE into each
        /// override. If any of them were moved after the call, those steps would run with null,
        /// zero or false.
        /// </summary>
        public MiProLayerInfo(int windowId, int layerId, MiProMapperNotSupportedInfos miProMapperNotSupportedInfos, double scaleToZoomRatio, bool useScale)
        {
            // Shared with the caller; every unsupported-feature record raised by this layer, its
            // populate steps and its theme handling goes into this one collector.
            _miProMapperNotSupportedInfos = miProMapperNotSupportedInfos;

            WINDOW_ID = windowId;
            LAYER_ID = layerId;
            SCALE_TO_ZOOM_RATIO = scaleToZoomRatio;
            USE_SCALE = useScale;
            // Populate must run before the theme logic below, because that logic reads the
            // LAYER_INFO_TYPE, LAYER_INFO_DISPLAY and LAYER_INFO_ALIAS values it sets.
            Populate();

            // Reset after Populate; only the hidden non-theme branch further down can set it to
            // true.
            HAS_VISIBLE_ASSOCIATED_RANGE_OR_INDIV_THEME = false;
            // Theme layers get at most a single object theme; every other layer type, raster and
            // grid included, goes to the associated-theme gathering in the else branch.
            if (LAYER_INFO_TYPE == InteropConstants.THEME_LAYER)
            {
                // The host returns the theme type as a string, which TypesUtils.GetInt converts so
                // it can be compared with the interop constants.
                var thematicType = TypesUtils.GetInt(MiProLayerInterop.ThemeInfo(windowId, layerId, InteropConstants.THEME_INFO_TYPE));
                // Other theme types leave OBJECT_THEME_LAYER null and report nothing. This guard
                // admits only the three kinds tested below, so one of those branches assigns
                // OBJECT_THEME_LAYER before it is used.
                if (IsThematicObject(thematicType))
                {
                    if (thematicType == InteropConstants.THEME_INFO_TYPE_GRADUATED)
                    {
                        // Each theme kind builds its own info object from the same window and
                        // layer ids.
                        OBJECT_THEME_LAYER = new MiProGraduatedThemeInfo(windowId, layerId);
                    }
                    else if (thematicType == InteropConstants.THEME_INFO_TYPE_BAR_CHART)
                    {
                        OBJECT_THEME_LAYER = new MiProBarChartThemeInfo(windowId, layerId);
                    }
                    else if (thematicType == InteropConstants.THEME_INFO_TYPE_PIE_CHART)
                    {
                        OBJECT_THEME_LAYER = new MiProPieChartThemeInfo(windowId, layerId);
                    }

                    // An unsupported theme is still kept in OBJECT_THEME_LAYER, but its USE_SCALE
                    // is not set from this layer and its zoom bounds are not multiplied.
                    if (!MiProLayerInterop.IsThemeSupportedBySpectrumSpatial(OBJECT_THEME_LAYER))
                    {
                        //If theme is not supported because of the table the expression refers to, the user will actually see the theme errors in SE v139.
                        //Therefore we show theme expression error instead of table error

                        var expressions = String.Join(",", OBJECT_THEME_LAYER.GetUnsupportedExpressions());
                        // The record is attached to the nearest normal layer found by
                        // ThemeClosestNormalLayerId rather than to this theme's own id. The
                        // unsupported expressions are joined with commas, so two expressions A and
                        // B give "A,B".
                        var notSupportedStatusInfo = new MiProNotSupportedStatusInfo(MiProLayerInterop.ThemeClosestNormalLayerId(windowId,layerId),
                            Common.Properties.Resources.Unsupported_Theme_Expression_Title, Common.Properties.Resources.Unsupported_Object_Theme_Expression,
                            OBJECT_THEME_LAYER.THEME_INFO_TABLE_ALIAS,
                            LAYER_INFO_ALIAS,
                            expressions,
                            Common.Properties.Resources.Unsupported_Theme_Expression_Suggestion, null,
                            ErrorSeverity.Information);

                        // The record is added to the shared collector with this layer instance
                        // passed as its owner.
                        _miProMapperNotSupportedInfos.AddLayerUnsupportedInfo(this, notSupportedStatusInfo, false);
                    }
                    else
                    {
                        // A supported theme takes the layer's scale flag. Its bounds are scaled
                        // only when that flag and the theme's own zoom constraint are both set;
                        // for example, a range of 1000 to 5000 with a ratio of 2 becomes 2000 to
                        // 10000.
                        OBJECT_THEME_LAYER.USE_SCALE = useScale;
                        if (OBJECT_THEME_LAYER.USE_SCALE && OBJECT_THEME_LAYER.THEME_INFO_HAS_ZOOM_CONSTRAINT)
                        {
                            OBJECT_THEME_LAYER.THEME_INFO_ZOOM_MIN *= SCALE_TO_ZOOM_RATIO;
                            OBJECT_THEME_LAYER.THEME_INFO_ZOOM_MAX *= SCALE_TO_ZOOM_RATIO;
                        }
                    }
                }
            }
            else
            {
                // Non-theme layers collect their associated themes. This partly built instance,
                // whose Populate-set properties are already filled, is passed along with the
                // ratio.
                LAYER_THEMES = MiProLayerInterop.GetAssociatedThemeInfos(this, _miProMapperNotSupportedInfos, SCALE_TO_ZOOM_RATIO);
                // Reverse works in place on the returned list, so the loop below and every later
                // reader see the themes in the opposite order to the one the helper returned.
                LAYER_THEMES.Reverse();
                // Only a hidden layer takes its zoom range and its range-or-individual flag from
                // its themes; a layer that is not hidden keeps the values Populate read.
                if (LAYER_INFO_DISPLAY == InteropConstants.LAYER_INFO_DISPLAY_HIDDEN)
                {
                    // Min starts at double.MaxValue and max at double.MinValue so that the first
                    // constrained theme replaces both. They are used only when hasZoomOverride
                    // shows that at least one constraint was seen.
                    bool hasZoomOverride = false;
                    double minZoomOverride = double.MaxValue;
                    double maxZoomOverride = double.MinValue;
                    foreach (var themeInfo in LAYER_THEMES)
                    {
                        // Builds the span of the constrained themes' ranges: themes covering 1000
                        // to 5000 and 200 to 3000 give 200 to 5000. Themes without a constraint do
                        // not widen it.
                        if (themeInfo.THEME_INFO_HAS_ZOOM_CONSTRAINT)
                        {
                            hasZoomOverride = true;
                            minZoomOverride = Math.Min(minZoomOverride, themeInfo.THEME_INFO_ZOOM_MIN);
                            maxZoomOverride = Math.Max(maxZoomOverride, themeInfo.THEME_INFO_ZOOM_MAX);
                        }

                        // Requires a theme that is not hidden and is a ranges or individual theme;
                        // themes of any other type leave the flag unchanged.
                        if (themeInfo.THEME_INFO_DISPLAY != InteropConstants.THEME_INFO_DISPLAY_HIDDEN
                            && (themeInfo.THEME_INFO_TYPE == InteropConstants.THEME_INFO_TYPE_RANGES || themeInfo.THEME_INFO_TYPE == InteropConstants.THEME_INFO_TYPE_INDIVIDUAL))
                        {
                            // Once set, the flag stays true for the rest of the loop.
                            HAS_VISIBLE_ASSOCIATED_RANGE_OR_INDIV_THEME = true;
                        }
                    }

                    // When no theme had a constraint, the layer keeps the zoom settings Populate
                    // read.
                    if (hasZoomOverride)
                    {
                        // The combined range replaces whatever range Populate read, and zoom
                        // layering is switched on even if the layer itself had it off.
                        LAYER_INFO_ZOOM_LAYERED = true;
                        LAYER_INFO_ZOOM_MIN = minZoomOverride;
                        LAYER_INFO_ZOOM_MAX = maxZoomOverride;
                    }
                }
            }
        }

        /// <summary>
        /// True only for graduated, bar chart and pie chart themes, the three kinds the constructor
        /// can build an object for.
        /// </summary>
        private bool IsThematicObject(int thematicType)
        {
            return thematicType == InteropConstants.THEME_INFO_TYPE_GRADUATED || thematicType == InteropConstants.THEME_INFO_TYPE_BAR_CHART || thematicType == InteropConstants.THEME_INFO_TYPE_PIE_CHART;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Finds a label override by its ID and returns null when none matches. LABEL_OVERRIDES is
        /// filled only for non-raster, non-grid layers built through the full constructor;
        /// FirstOrDefault on a null list throws ArgumentNullException.
        /// </summary>
        public MiProLabelOverrideInfo GetLabelOverrideInfo(int overrideId)
        {
            return LABEL_OVERRIDES.FirstOrDefault(labelOverrideInfo => labelOverrideInfo.ID == overrideId);
        }

        /// <summary>
        /// Unlike the stored snapshot, this asks the host for each associated theme's current
        /// display mode, so it reflects changes made after construction.
        /// </summary>
        public virtual bool IsAnyAssociatedThemeVisible()
        {
            // Theme layers built by the constructor leave LAYER_THEMES null, so for them the
            // result is false.
            if (LAYER_THEMES == null || LAYER_THEMES.Count == 0)
            {
                return false;
            }

            foreach (var themeInfo in LAYER_THEMES)
            {
                // Queries each theme's own LayerId within this layer's window and converts the
                // returned display mode with TypesUtils.GetInt.
                if (TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, themeInfo.LayerId, InteropConstants.LINFO_DISPLAY)) != InteropConstants.LAYER_INFO_DISPLAY_HIDDEN)
                {
                    // Returns at the first theme whose live display mode is anything other than
                    // hidden.
                    return true;
                }
            }

            // Reached only when every associated theme is hidden.
            return false;
        }
        #endregion

        #region Populate
        /// <summary>
        /// Reads the core layer settings, then branches. Raster and grid layers read their image
        /// adjustments; all other types read labels, global style overrides and zoom-range style
        /// overrides. Any step may add a record to the collector.
        /// </summary>
        private void Populate()
        {
            // Read first, because the table-name source, the translucency check, the
            // global-override flag and the branch at the end all depend on the type.
            LAYER_INFO_TYPE = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_TYPE));
            // A theme layer's table name comes from its theme info; other layers take it from the
            // layer's own name.
            if (LAYER_INFO_TYPE == InteropConstants.THEME_LAYER)
            {
                LAYER_INFO_TABLE_NAME = MiProLayerInterop.ThemeInfo(WINDOW_ID, LAYER_ID, InteropConstants.THEME_INFO_TABLE);
            }
            else
            {
                LAYER_INFO_TABLE_NAME = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_NAME);
            }

            // The alias is read for every type and is the layer name used in each unsupported
            // record this layer raises.
            LAYER_INFO_ALIAS = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_PRIMIDALIAS);
            LAYER_INFO_FRIENDLY_NAME = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_NICKNAME);
            // The display mode sets the initial global-override flag and decides the hidden-layer
            // recomputations here and in the constructor.
            LAYER_INFO_DISPLAY = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_DISPLAY));
            // Starting value: true for globally displayed layers and for raster tables. For hidden
            // layers it is worked out again later from the actual styles.
            HAS_GLOBAL_STYLE_OVERRIDE = LAYER_INFO_DISPLAY == InteropConstants.LAYER_INFO_DISPLAY_GLOBAL || LAYER_INFO_TYPE == InteropConstants.RASTER_TAB_LAYER;
            ZOOM_UNIT = InteropHelper.GetSessionDistanceUnit();
            LAYER_INFO_ZOOM_LAYERED = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_ZOOM_LAYERED));
            // Zoom bounds are read only when layering is on; otherwise they stay at 0. They are
            // multiplied by SCALE_TO_ZOOM_RATIO regardless of USE_SCALE, so 5000 with a ratio of 2
            // is stored as 10000.
            if (LAYER_INFO_ZOOM_LAYERED)
            {
                LAYER_INFO_ZOOM_MIN = TypesUtils.GetDouble(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_ZOOM_MIN));
                LAYER_INFO_ZOOM_MIN *= SCALE_TO_ZOOM_RATIO;
                LAYER_INFO_ZOOM_MAX = TypesUtils.GetDouble(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_ZOOM_MAX));
                LAYER_INFO_ZOOM_MAX *= SCALE_TO_ZOOM_RATIO;
            }

            // The parent group id and the layer list id are stored exactly as read.
            LAYER_INFO_PARENT_GROUP_ID = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_PARENTID));
            LAYER_INFO_LAYERLIST_ID = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LAYERLISTID));
            LAYER_INFO_LAYER_TRANSLUCENCY = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_TRANSLUCENCY));
            // Translucency above the default level is reported only for vector layers; raster and
            // grid layers are exempt. The value itself is still stored either way.
            if (LAYER_INFO_LAYER_TRANSLUCENCY > InteropConstants.DEFAULT_TRANSLUCENCY_LEVEL && LAYER_INFO_TYPE != InteropConstants.RASTER_TAB_LAYER && LAYER_INFO_TYPE != InteropConstants.GRID_LAYER)
            {
                var notSupportedStatusInfo = new MiProNotSupportedStatusInfo(Common.Properties.Resources.Unsupported_Layer_Translucensy_Title,Common.Properties.Resources.Unsupported_Layer_Translucensy, LAYER_INFO_ALIAS,
                    Common.Properties.Resources.Unsupported_Layer_Translucensy_Suggestion, null, ErrorSeverity.Information);
                _miProMapperNotSupportedInfos.AddLayerUnsupportedInfo(this, notSupportedStatusInfo, false);
            }

            // Raster tables and grids skip label and style-override reading, so their
            // LABEL_OVERRIDES and STYLE_OVERRIDES stay null.
            if (LAYER_INFO_TYPE == InteropConstants.RASTER_TAB_LAYER || LAYER_INFO_TYPE == InteropConstants.GRID_LAYER)
            {
                LAYER_INFO_RASTER_CONTRAST = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_CONTRAST);
                LAYER_INFO_RASTER_BRIGHTNESS = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_BRIGHTNESS);
                // The host's raw alpha string is turned into an opacity string by
                // ConvertAlphaToOpacity before it is stored.
                var alpha = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_ALPHA);
                LAYER_INFO_RASTER_OPACITY = ConvertAlphaToOpacity(alpha);
                LAYER_INFO_RASTER_GREYSCALE = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_GREYSCALE));
                // Only grids search for extra raster properties. Color and transparency are stored
                // only when the search reports success; otherwise they keep their earlier values,
                // which are null on a new instance.
                if (LAYER_INFO_TYPE == InteropConstants.GRID_LAYER
                    && MapInfoWorkspaceHelper.SearchRasterProperties(WINDOW_ID, LAYER_ID, out var nullableTransparent,
                        out var color))
                {
                    LAYER_INFO_RASTER_COLOR = color;
                    LAYER_INFO_RASTER_TRANSPARENCY = nullableTransparent;
                }
                
                // Hidden raster or grid layers have the flag worked out again from their raster
                // settings. Passing nulls is harmless, because the raster and grid branches return
                // before any style string is checked.
                if (LAYER_INFO_DISPLAY == InteropConstants.LAYER_INFO_DISPLAY_HIDDEN)
                {
                    HAS_GLOBAL_STYLE_OVERRIDE = HasGlobalStyleOverride(null, null, null, null, null);
                }
            }
            else
            {
                PopulateLabelInfo();
                PopulateGlobalStyleOverride();
                PopulateZoomRangeStyleOverrides();
            }
        }

        /// <summary>
        /// Decides whether a layer's styles differ from the defaults in StylesHelper. Raster tables
        /// always count as overridden. Grids count when contrast, brightness or opacity differs
        /// from its default or greyscale is on. Other layers need all five style strings present
        /// and at least one that differs from its default.
        /// </summary>
        private bool HasGlobalStyleOverride(string linePen, string regionPen, string regionBrush, string symbol,
            string font)
        {
            if (LAYER_INFO_TYPE == InteropConstants.RASTER_TAB_LAYER)
            {
                // Raster tables need no further checks.
                return true;
            }

            //GRID_LAYER
            if (LAYER_INFO_TYPE == InteropConstants.GRID_LAYER)
            {
                // The stored raster values are strings and are converted with TypesUtils.GetInt
                // before the comparison.
                var contrast = TypesUtils.GetInt(LAYER_INFO_RASTER_CONTRAST);
                var brightness = TypesUtils.GetInt(LAYER_INFO_RASTER_BRIGHTNESS);
                var opacity = TypesUtils.GetInt(LAYER_INFO_RASTER_OPACITY);
                // A difference in any one raster setting is enough.
                return contrast != StylesHelper.DefaultContrast ||
                       brightness != StylesHelper.DefaultBrightness ||
                       opacity != StylesHelper.DefaultOpacity ||
                       LAYER_INFO_RASTER_GREYSCALE;
            }
            
            //Normal Layer
            if (string.IsNullOrEmpty(linePen) || string.IsNullOrEmpty(regionPen) || string.IsNullOrEmpty(regionBrush) || string.IsNullOrEmpty(symbol) || string.IsNullOrEmpty(font))
            {
                // A single missing or empty style string means no override, even if the other four
                // differ from their defaults.
                return false;
            }

            // The static string.Equals compares ordinally and is case-sensitive, so a style string
            // that differs from its default only in letter case still counts as an override.
            return !string.Equals(linePen, StylesHelper.DefaultLinePenStyle) ||
                   !string.Equals(regionPen, StylesHelper.DefaultRegionPenStyle) ||
                   !string.Equals(regionBrush, StylesHelper.DefaultRegionBrushStyle) ||
                   !string.Equals(symbol, StylesHelper.DefaultSymbolStyle) ||
                   !string.Equals(font, StylesHelper.DefaultFontStyle);
        }

        /// <summary>
        /// Reads every label setting for the layer, then builds the label override list. Label zoom
        /// bounds are multiplied by SCALE_TO_ZOOM_RATIO regardless of USE_SCALE.
        /// </summary>
        private void PopulateLabelInfo()
        {
            // Each LayerInfo result is a string, which TypesUtils converts to the property's type.
            LAYER_INFO_LBL_AUTODISPLAY = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_AUTODISPLAY));
            LAYER_INFO_LBL_EXPR = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_EXPR);
            LAYER_INFO_LBL_EXPRESSION_TABLE_NAME = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LBL_EXPRESSION_TABLE);
            LAYER_INFO_LBL_LT = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_LT));
            LAYER_INFO_LBL_USE_ABBREVIATION = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_USE_LABEL_ABBREVIATION));
            var label_font = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_FONT);
            // The label font and, further down, the label pen arrive as strings and are parsed
            // through StylesHelper.
            LAYER_INFO_LBL_FONT = StylesHelper.GetFontFromString(label_font);
            LAYER_INFO_LBL_POS = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_POS));
            LAYER_INFO_LBL_VISIBILITY = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_VISIBILITY));
            LAYER_INFO_LBL_ZOOM_MIN = TypesUtils.GetDouble(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_ZOOM_MIN));
            LAYER_INFO_LBL_ZOOM_MIN *= SCALE_TO_ZOOM_RATIO;
            LAYER_INFO_LBL_ZOOM_MAX = TypesUtils.GetDouble(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_ZOOM_MAX));
            LAYER_INFO_LBL_ZOOM_MAX *= SCALE_TO_ZOOM_RATIO;
            LAYER_INFO_LBL_OVERLAP = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_ALLOW_OVERLAP));
            LAYER_INFO_LABEL_POS_RETRY = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_POS_RETRY));
            LAYER_INFO_LBL_AUTO_POSITION = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_AUTOPOS));
            LAYER_INFO_LBL_DUPLICATES = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_DUPLICATES));
            LAYER_INFO_LBL_OFFSET = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_OFFSET));
            LAYER_INFO_LBL_MAX = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_MAX));
            LAYER_INFO_LBL_PARTIALSEGS = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_PARTIALSEGS));
            LAYER_INFO_LBL_ORIENTATION = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_ORIENTATION));
            LAYER_INFO_LBL_ALPHA = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_ALPHA));
            LAYER_INFO_LBL_ORDER = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_ORDER));

            var label_line_Pen = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_LINE);
            LAYER_INFO_LBL_LINE = StylesHelper.GetPenFromString(label_line_Pen);
            LAYER_INFO_LBL_CURVED_BEST_POSITION = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_CURVED_BEST_POSITION));
            LAYER_INFO_LBL_CURVED_FALLBACK = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_CURVED_FALLBACK));
            // Stays -1 when the host version check is false, because the overhang is then never
            // queried.
            LAYER_INFO_LBL_CURVED_OVERHANG = -1;
            if (InteropHelper.IsMapInfoPro1601VersionOrGreater())
            {
                LAYER_INFO_LBL_CURVED_OVERHANG = TypesUtils.GetShort(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LABEL_CURVED_OVERHANG));
            }
            
            // The count read here is read again and overwritten by PopulateLabelOverrides.
            LAYER_INFO_OVR_LBL_COUNT = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_LABEL_COUNT));

            PopulateLabelOverrides();
        }

        /// <summary>
        /// Builds one MiProLabelOverrideInfo per host override, for indexes 1 through the count; a
        /// count of 0 or less leaves an empty list. Each override takes USE_SCALE first, and only
        /// then are its zoom bounds scaled.
        /// </summary>
        private void PopulateLabelOverrides()
        {
            LABEL_OVERRIDES = new List<MiProLabelOverrideInfo>();
            // The count is read fresh here, so this method does not rely on PopulateLabelInfo
            // having stored it.
            LAYER_INFO_OVR_LBL_COUNT = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_LABEL_COUNT));
            for (var i = 1; i <= LAYER_INFO_OVR_LBL_COUNT; i++)
            {
                // The object initializer sets USE_SCALE after the MiProLabelOverrideInfo
                // constructor has run, so that constructor still sees the default false.
                var labelOverrideInfo = new MiProLabelOverrideInfo(this, i){USE_SCALE = USE_SCALE };
                // With USE_SCALE on and a ratio of 2, a bound of 300 becomes 600; with it off, the
                // bounds stay as read.
                if (labelOverrideInfo.USE_SCALE)
                {
                    labelOverrideInfo.ZOOM_MIN *= SCALE_TO_ZOOM_RATIO;
                    labelOverrideInfo.ZOOM_MAX *= SCALE_TO_ZOOM_RATIO;
                }
                LABEL_OVERRIDES.Add(labelOverrideInfo);
            }
            // Overrides built for indexes 1, 2 and 3 end up in the order 3, 2, 1.
            // GetLabelOverrideInfo matches by ID, so the order does not affect it.
            LABEL_OVERRIDES.Reverse();
        }

        /// <summary>
        /// Reads the five global override styles and the entry count of each, reports stacked
        /// global overrides, and for hidden layers recomputes HAS_GLOBAL_STYLE_OVERRIDE from the
        /// raw strings.
        /// </summary>
        private void PopulateGlobalStyleOverride()
        {
            var lineOverride = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_LINE);
            // The parsed style objects go into the properties, while the raw strings stay local
            // for the default comparison in HasGlobalStyleOverride.
            LAYER_INFO_OVR_LINE = StylesHelper.GetPenFromString(lineOverride);
            var lineOverrideCount = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_LINE_COUNT));
            
            var penOverride = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_PEN);
            LAYER_INFO_OVR_PEN = StylesHelper.GetPenFromString(penOverride);
            var penOverrideCount = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_PEN_COUNT));
            
            var brushOverride = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_BRUSH);
            LAYER_INFO_OVR_BRUSH = StylesHelper.GetBrushFromString(brushOverride);
            var brushOverrideCount = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_BRUSH_COUNT));
            
            var symbolOverride = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_SYMBOL);
            LAYER_INFO_OVR_SYMBOL = StylesHelper.GetSymbolFromString(symbolOverride);
            var symbolOverrideCount = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_SYMBOL_COUNT));
            
            var fontOverride = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_FONT);
            LAYER_INFO_OVR_FONT = StylesHelper.GetFontFromString(fontOverride);
            var fontOverrideCount = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_FONT_COUNT));

            // This check uses the flag value set by Populate, before the hidden-layer
            // recomputation below. Since only vector layers reach here, it fires only when the
            // layer's display mode is global.
            if (HAS_GLOBAL_STYLE_OVERRIDE)
            {
                // One style with more than one entry is enough, and a single record is added
                // however many styles are stacked.
                if (lineOverrideCount > 1 || penOverrideCount > 1 || brushOverrideCount > 1 || symbolOverrideCount > 1 || fontOverrideCount > 1)
                {
                    var notSupportedStatusInfo = new MiProNotSupportedStatusInfo(Common.Properties.Resources.Unsupported_Layer_Stacked_Global_Style_Override_Title,Common.Properties.Resources.Unsupported_Layer_Stacked_Global_Style_Override,
                        LAYER_INFO_ALIAS, Common.Properties.Resources.Unsupported_Suggestion, null, ErrorSeverity.Information);

                    _miProMapperNotSupportedInfos.AddLayerUnsupportedInfo(this, notSupportedStatusInfo, false);
                }
            }

            // Hidden layers take their flag from whether the raw style strings differ from the
            // defaults; other display modes keep the value Populate set.
            if (LAYER_INFO_DISPLAY == InteropConstants.LAYER_INFO_DISPLAY_HIDDEN)
            {
                HAS_GLOBAL_STYLE_OVERRIDE = HasGlobalStyleOverride(lineOverride, penOverride, brushOverride, symbolOverride, fontOverride);
            }
        }

        /// <summary>
        /// Builds one MiProStyleOverrideInfo per zoom-range override, for indexes 1 through the
        /// count. It collects the indexes of visible overrides that stack more than one line, pen,
        /// brush, symbol or font entry, then reports them all in a single record.
        /// </summary>
        private void PopulateZoomRangeStyleOverrides()
        {
            var stackedLayeredStyles = new List<int>();
            // A new list is created on each call, so a second call would drop the overrides from
            // the earlier one.
            STYLE_OVERRIDES = new List<MiProStyleOverrideInfo>();
            LAYER_INFO_OVR_STYLE_COUNT = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_STYLE_COUNT));
            for (var i = 1; i <= LAYER_INFO_OVR_STYLE_COUNT; i++)
            {
                // As with label overrides, USE_SCALE is set after the constructor runs.
                var styleOverrideInfo = new MiProStyleOverrideInfo(WINDOW_ID, LAYER_ID, i){ USE_SCALE = USE_SCALE };
                // Only with USE_SCALE are the bounds multiplied; for example, 100 to 400 with a
                // ratio of 3 becomes 300 to 1200.
                if (styleOverrideInfo.USE_SCALE)
                {
                    styleOverrideInfo.STYLE_OVERRIDE_ZOOM_MIN *= SCALE_TO_ZOOM_RATIO;
                    styleOverrideInfo.STYLE_OVERRIDE_ZOOM_MAX *= SCALE_TO_ZOOM_RATIO;
                }

                // Hidden overrides are still added to the list; they are only left out of the
                // stacked check.
                STYLE_OVERRIDES.Add(styleOverrideInfo);

                // Overrides whose visibility is hidden are never reported as stacked.
                if (styleOverrideInfo.STYLE_OVERRIDE_VISIBILITY != InteropConstants.STYLE_OVERRIDE_VISIBILITY_HIDDEN)
                {
                    // stackedLayered records each index at most once, so an override with two
                    // lines and two brushes adds its index only once.
                    var stackedLayered = false;
                    if (styleOverrideInfo.LINE_COUNT > 1)
                    {
                        stackedLayeredStyles.Add(i);
                        stackedLayered = true;
                    }

                    if (!stackedLayered && styleOverrideInfo.PEN_COUNT > 1)
                    {
                        stackedLayeredStyles.Add(i);
                        stackedLayered = true;
                    }

                    if (!stackedLayered && styleOverrideInfo.BRUSH_COUNT > 1)
                    {
                        stackedLayeredStyles.Add(i);
                        stackedLayered = true;
                    }

                    if (!stackedLayered && styleOverrideInfo.SYMBOL_COUNT > 1)
                    {
                        stackedLayeredStyles.Add(i);
                        stackedLayered = true;
                    }

                    if (!stackedLayered && styleOverrideInfo.FONT_COUNT > 1)
                    {
                        stackedLayeredStyles.Add(i);
                    }
                }
            }

            // A single record is added either way. One index uses the singular message with that
            // number; several use the plural message with a comma list, so overrides 2 and 5 give
            // "2,5".
            if (stackedLayeredStyles.Count > 0)
            {
                MiProNotSupportedStatusInfo notSupportedStatusInfo;
                if (stackedLayeredStyles.Count == 1)
                {
                    notSupportedStatusInfo = new MiProNotSupportedStatusInfo(Common.Properties.Resources.Unsupported_Layer_Stacked_Zoom_Style_Override_Title, Common.Properties.Resources.Unsupported_Layer_Stacked_Zoom_Style_Override,
                        LAYER_INFO_ALIAS, stackedLayeredStyles[0].ToString(), Common.Properties.Resources.Unsupported_Suggestion, null, ErrorSeverity.Information);
                }
                else
                {
                    var stackedLayeredStylesString = String.Join(",", stackedLayeredStyles);
                    notSupportedStatusInfo = new MiProNotSupportedStatusInfo(Common.Properties.Resources.Unsupported_Layer_Stacked_Zoom_Style_Override_Title, Common.Properties.Resources.Unsupported_Layer_Stacked_Zoom_Style_Overrides,
                            LAYER_INFO_ALIAS, stackedLayeredStylesString, Common.Properties.Resources.Unsupported_Suggestion, null, ErrorSeverity.Information);
                }
                // Added once per layer, after every override has been examined.
                _miProMapperNotSupportedInfos.AddLayerUnsupportedInfo(this, notSupportedStatusInfo, false);
            }
        }

        /// <summary>
        /// Reads further settings: editing, selection, display aids, hotlinks, alpha, current
        /// override positions, per-style override counts and tile server level. It re-reads the
        /// zoom bounds and the global override styles, replacing any values stored earlier, and
        /// stores the zoom bounds as read, without SCALE_TO_ZOOM_RATIO.
        /// </summary>
        private void PopulateExtra()
        {
            LAYER_INFO_EDITABLE = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_EDITABLE));
            LAYER_INFO_SELECTABLE = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_SELECTABLE));
            LAYER_INFO_ZOOM_LAYERED = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_ZOOM_LAYERED));
            LAYER_INFO_ZOOM_MIN = TypesUtils.GetDouble(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_ZOOM_MIN));
            LAYER_INFO_ZOOM_MAX = TypesUtils.GetDouble(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_ZOOM_MAX));
            ZOOM_UNIT = InteropHelper.GetSessionDistanceUnit();
            LAYER_INFO_COSMETIC = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_COSMETIC));
            LAYER_INFO_PATH = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_PATH);
            var override_line = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_LINE);
            LAYER_INFO_OVR_LINE = StylesHelper.GetPenFromString(override_line);
            var override_pen = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_PEN);
            LAYER_INFO_OVR_PEN = StylesHelper.GetPenFromString(override_pen);
            var override_brush = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_BRUSH);
            LAYER_INFO_OVR_BRUSH = StylesHelper.GetBrushFromString(override_brush);
            var override_symbol = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_SYMBOL);
            LAYER_INFO_OVR_SYMBOL = StylesHelper.GetSymbolFromString(override_symbol);
            var override_font = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_FONT);
            LAYER_INFO_OVR_FONT = StylesHelper.GetFontFromString(override_font);
            LAYER_INFO_ARROWS = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_ARROWS));
            LAYER_INFO_NODES = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_NODES));
            LAYER_INFO_CENTROIDS = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_CENTROIDS));
            LAYER_INFO_HOTLINK_EXPR = MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_HOTLINK_EXPR);
            LAYER_INFO_HOTLINK_MODE = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_HOTLINK_MODE));
            LAYER_INFO_HOTLINK_RELATIVE = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_HOTLINK_RELATIVE));
            LAYER_INFO_HOTLINK_COUNT = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_HOTLINK_OBJECT_COUNT));

            LAYER_INFO_LAYER_ALPHA = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_LAYER_ALPHA));
            LAYER_INFO_OVR_LBL_COUNT = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_LABEL_COUNT));
            LAYER_INFO_OVR_STYLE_CURRENT = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_STYLE_CURRENT));
            LAYER_INFO_OVR_LBL_CURRENT = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_LABEL_CURRENT));
            // Unlike PopulateGlobalStyleOverride, which keeps the per-style counts in locals, this
            // stores them in the public count properties.
            LAYER_INFO_OVR_LINE_COUNT = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_LINE_COUNT));
            LAYER_INFO_OVR_PEN_COUNT = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_PEN_COUNT));
            LAYER_INFO_OVR_BRUSH_COUNT = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_BRUSH_COUNT));
            LAYER_INFO_OVR_SYMBOL_COUNT = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_SYMBOL_COUNT));
            LAYER_INFO_OVR_FONT_COUNT = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_OVR_FONT_COUNT));
            LAYER_INFO_TILE_SERVER_LEVEL = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(WINDOW_ID, LAYER_ID, InteropConstants.LINFO_TILE_SERVER_LEVEL));
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Turns an alpha percentage string into a fraction string: 100 minus alpha, divided by
        /// 100. For example, "25" becomes 0.75, written as "0.75" in the invariant culture, and
        /// "100" becomes "0".
        /// </summary>
        private string ConvertAlphaToOpacity(string alpha)
        {
            // Parsing uses the current culture. A null string gives 0, and so a result of "1";
            // text that is not a number throws FormatException.
            var alphaPercentage = Convert.ToDouble(alpha);
            return Convert.ToString(((100 - alphaPercentage) / 100), CultureInfo.InvariantCulture);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Window Id Property
        /// </summary>
        public int WINDOW_ID { get; set; }

        /// <summary>
        /// Layer Id Property
        /// </summary>
        public int LAYER_ID { get; set; }

        /// <summary>
        /// Use Scale To Zoom Ratio (use in 4326 projections)
        /// </summary>
        public virtual bool USE_SCALE { get; set; }

        /// <summary>
        /// Ratio of MapInfo scale to Zoom levels
        /// </summary>
        public double SCALE_TO_ZOOM_RATIO { get; set; }

        /// <summary>
        /// Cartographic scale for MapInfo Pro map.
        /// DPI*36*250*s/Zoom=34.48s/Zoom
        /// This is the constant bit plus the user variable bit multiplied.
        /// </summary>
        public double CARTOGRAPHIC_SCALE { get; set; }

        /// <summary>
        /// Associated Layer Themes Property
        /// </summary>
        public virtual List<MiProThemeInfo> LAYER_THEMES { get; set; }

        /// <summary>
        /// Object Layer Theme
        /// </summary>
        public virtual MiProThemeInfo OBJECT_THEME_LAYER { get; set; }

        /// <summary>
        /// Label Overrides Property
        /// </summary>
        public virtual List<MiProLabelOverrideInfo> LABEL_OVERRIDES { get; set; }

        /// <summary>
        /// Style Overrides Property
        /// </summary>
        public virtual List<MiProStyleOverrideInfo> STYLE_OVERRIDES { get; set; }

        /// <summary>
        /// Has only valid global style override
        /// (Contrast info = 0 and Brightness info = 0 and Opacity = 100% and Greyscale disabled)
        /// or
        /// (Line info != SolidBlack and Pen info != None and Brush info != Transparent and Symbol Info != WhiteDot and Font info != SolidBlack|MS Serif)
        /// </summary>
        public virtual bool HAS_GLOBAL_STYLE_OVERRIDE { get; set; }

        /// <summary>
        /// Has a visible global style override or at least one visible theme override (this returns false for unvalidated theme and unselected global style override layers)
        /// </summary>
        public virtual bool HAS_VISIBLE_ASSOCIATED_RANGE_OR_INDIV_THEME { get; set; }

        /// <summary>
        /// Table Name Property
        /// </summary>
        public virtual string LAYER_INFO_TABLE_NAME { get; set; }

        /// <summary>
        /// Layer Alias Property
        /// </summary>
        public virtual string LAYER_INFO_ALIAS { get; set; }

        /// <summary>
        /// Layer or File Friendly Name
        /// </summary>
        public virtual string LAYER_INFO_FRIENDLY_NAME { get; set; }

        /// <summary>
        /// Is Layer Editable
        /// </summary>
        public bool LAYER_INFO_EDITABLE { get; set; }

        /// <summary>
        /// Is Layer Selectable
        /// </summary>
        public bool LAYER_INFO_SELECTABLE { get; set; }

        /// <summary>
        /// Is Layer Zoom Layered
        /// </summary>
        public virtual bool LAYER_INFO_ZOOM_LAYERED { get; set; }

        /// <summary>
        /// Layer Zoom Layered Min Property
        /// </summary>
        public virtual double LAYER_INFO_ZOOM_MIN { get; set; }

        /// <summary>
        /// Layer Zoom Layered Max Property
        /// </summary>
        public virtual double LAYER_INFO_ZOOM_MAX { get; set; }

        /// <summary>
        /// Zoom unit property
        /// </summary>
        public virtual string ZOOM_UNIT { get; set; }

        /// <summary>
        /// Is Layer Cosmetic
        /// </summary>
        public bool LAYER_INFO_COSMETIC { get; set; }

        /// <summary>
        /// Layer Path
        /// </summary>
        public string LAYER_INFO_PATH { get; set; }

        /// <summary>
        /// Is Layer Visible Property
        /// </summary>
        public virtual int LAYER_INFO_DISPLAY { get; set; }

        /// <summary>
        /// Layer Line Override Style Property
        /// </summary>
        public virtual MapBasicPen LAYER_INFO_OVR_LINE { get; set; }

        /// <summary>
        /// Layer Pen Override Style Property
        /// </summary>
        public virtual MapBasicPen LAYER_INFO_OVR_PEN { get; set; }

        /// <summary>
        /// Layer Brush Override Style Property
        /// </summary>
        public virtual MapBasicBrush LAYER_INFO_OVR_BRUSH { get; set; }

        /// <summary>
        /// Layer Symbol Override Style Property
        /// </summary>
        public virtual MapBasicSymbol LAYER_INFO_OVR_SYMBOL { get; set; }

        /// <summary>
        /// Layer Font Override Style Property
        /// </summary>
        public virtual MapBasicFont LAYER_INFO_OVR_FONT { get; set; }

        /// <summary>
        /// Label Expression Property
        /// </summary>
        public string LAYER_INFO_LBL_EXPR { get; set; }

        /// <summary>
        /// Label with Leader line Property
        /// </summary>
        public int LAYER_INFO_LBL_LT { get; set; }

        /// <summary>
        /// Label font as Style Override property
        /// </summary>
        public bool LAYER_INFO_LBL_CURFONT { get; set; }

        /// <summary>
        /// Label Font Style Property
        /// </summary>
        public virtual MapBasicFont LAYER_INFO_LBL_FONT { get; set; }

        /// <summary>
        /// Label Parallel Line Property
        /// </summary>
        public bool LAYER_INFO_LBL_PARALLEL { get; set; }

        /// <summary>
        /// Label Position Property
        /// </summary>
        public int LAYER_INFO_LBL_POS { get; set; }

        /// <summary>
        /// Label Expression Table Name (v12.0)
        /// </summary>
        public virtual string LAYER_INFO_LBL_EXPRESSION_TABLE_NAME { get; set; }

        /// <summary>
        /// Show Arrows
        /// </summary>
        public bool LAYER_INFO_ARROWS { get; set; }

        /// <summary>
        /// Show Nodes
        /// </summary>
        public bool LAYER_INFO_NODES { get; set; }

        /// <summary>
        /// Show Centroids
        /// </summary>
        public bool LAYER_INFO_CENTROIDS { get; set; }

        /// <summary>
        /// Layer Type Property
        /// </summary>
        public virtual int LAYER_INFO_TYPE { get; set; }

        /// <summary>
        /// Label Visibility Range Property
        /// </summary>
        public int LAYER_INFO_LBL_VISIBILITY { get; set; }

        /// <summary>
        /// Label Visibility Min Property
        /// </summary>
        public double LAYER_INFO_LBL_ZOOM_MIN { get; set; }

        /// <summary>
        /// Label Visibility Max Property
        /// </summary>
        public double LAYER_INFO_LBL_ZOOM_MAX { get; set; }

        /// <summary>
        /// Label Auto Display Property
        /// </summary>
        public bool LAYER_INFO_LBL_AUTODISPLAY { get; set; }

        /// <summary>
        /// Label Overlap Property
        /// </summary>
        public bool LAYER_INFO_LBL_OVERLAP { get; set; }

        /// <summary>
        /// Label Position Retry Property
        /// </summary>
        public bool LAYER_INFO_LABEL_POS_RETRY { get; set; }

        /// <summary>
        /// Label Duplicates Property
        /// </summary>
        public bool LAYER_INFO_LBL_DUPLICATES { get; set; }

        /// <summary>
        /// Label Offset Property
        /// </summary>
        public int LAYER_INFO_LBL_OFFSET { get; set; }

        /// <summary>
        /// Label Max Property
        /// </summary>
        public int LAYER_INFO_LBL_MAX { get; set; }

        /// <summary>
        /// Label Partial Segments Property
        /// </summary>
        public bool LAYER_INFO_LBL_PARTIALSEGS { get; set; }

        /// <summary>
        /// HotLink Expression Property
        /// </summary>
        public string LAYER_INFO_HOTLINK_EXPR { get; set; }

        /// <summary>
        /// HotLink Mode Property
        /// </summary>
        public int LAYER_INFO_HOTLINK_MODE { get; set; }

        /// <summary>
        /// HotLink Relative Property
        /// </summary>
        public bool LAYER_INFO_HOTLINK_RELATIVE { get; set; }

        /// <summary>
        /// HotLink Count Property
        /// </summary>
        public int LAYER_INFO_HOTLINK_COUNT { get; set; }

        /// <summary>
        /// Layer Text Orientation Property
        /// </summary>
        public int LAYER_INFO_LBL_ORIENTATION { get; set; }

        /// <summary>
        /// Layer Alpha Property
        /// </summary>
        public int LAYER_INFO_LAYER_ALPHA { get; set; }

        /// <summary>
        /// Layer Translucency Property
        /// </summary>
        public int LAYER_INFO_LAYER_TRANSLUCENCY { get; set; }

        /// <summary>
        /// Label Alpha Property
        /// </summary>
        public int LAYER_INFO_LBL_ALPHA { get; set; }

        /// <summary>
        /// Layer List Index Property
        /// </summary>
        public int LAYER_INFO_LAYERLIST_ID { get; set; }

        /// <summary>
        /// Layer Parent Group Property
        /// </summary>
        public int LAYER_INFO_PARENT_GROUP_ID { get; set; }

        /// <summary>
        /// Layer Style Override Count Property
        /// </summary>
        public int LAYER_INFO_OVR_STYLE_COUNT { get; set; }

        /// <summary>
        /// Layer Label Override Count Property
        /// </summary>
        public int LAYER_INFO_OVR_LBL_COUNT { get; set; }

        /// <summary>
        /// Layer Style Override Current Property
        /// </summary>
        public int LAYER_INFO_OVR_STYLE_CURRENT { get; set; }

        /// <summary>
        /// Layer Label Override Current Property
        /// </summary>
        public int LAYER_INFO_OVR_LBL_CURRENT { get; set; }

        /// <summary>
        /// Layer Line Override Count Property
        /// </summary>
        public int LAYER_INFO_OVR_LINE_COUNT {get;set;}

        /// <summary>
        /// Layer Pen Override Count Property
        /// </summary>
        public int LAYER_INFO_OVR_PEN_COUNT { get; set; }

        /// <summary>
        /// Layer Brush Override Count Property
        /// </summary>
        public int LAYER_INFO_OVR_BRUSH_COUNT { get; set; }

        /// <summary>
        /// Layer Symbol Override Count Property
        /// </summary>
        public int LAYER_INFO_OVR_SYMBOL_COUNT { get; set; }

        /// <summary>
        /// Layer Font Override Count Property
        /// </summary>
        public int LAYER_INFO_OVR_FONT_COUNT { get; set; }

        /// <summary>
        /// Layer Tile Server Level Property
        /// </summary>
        public int LAYER_INFO_TILE_SERVER_LEVEL { get; set; }

        /// <summary>
        /// Label Automatic Positioning (v8)
        /// </summary>
        public bool LAYER_INFO_LBL_AUTO_POSITION { get; set; }

        /// <summary>
        /// Label Auto Sizes (v12.5)
        /// </summary>
        public bool LAYER_INFO_LBL_AUTO_SIZES { get; set; }

        /// <summary>
        /// Label Suppress If no fit (v12.5)
        /// </summary>
        public bool LAYER_INFO_LBL_SUPPRESS_IF_NO_FIT { get; set; }

        /// <summary>
        /// Label Auto Size Step (v12.5)
        /// </summary>
        public int LAYER_INFO_LBL_AUTO_SIZE_STEP { get; set; }

        /// <summary>
        /// Label Curved Best Position (v1700)
        /// </summary>
        public bool LAYER_INFO_LBL_CURVED_BEST_POSITION { get; set; }

        /// <summary>
        /// Label Curved Fallback (v1700)
        /// </summary>
        public bool LAYER_INFO_LBL_CURVED_FALLBACK { get; set; }

        /// <summary>
        /// Label Curved Overhang if supported (v1801)
        /// </summary>
        public short LAYER_INFO_LBL_CURVED_OVERHANG { get; set; }

        /// <summary>
        /// Label Use Abbreviation (v12.5)
        /// </summary>
        public bool LAYER_INFO_LBL_USE_ABBREVIATION { get; set; }

        /// <summary>
        /// Label Abbreviation Expression (v12.5)
        /// </summary>
        public string LAYER_INFO_LBL_ABBREVIATION_EXPR { get; set; }

        /// <summary>
        /// Label Auto Callout (v12.5)
        /// </summary>
        public bool LAYER_INFO_LBL_AUTO_CALLOUT { get; set; }

        /// <summary>
        /// Label Order (v1601)
        /// </summary>
        public int LAYER_INFO_LBL_ORDER { get; set; }

        /// <summary>
        /// Label Pen (v8)
        /// </summary>
        public MapBasicPen LAYER_INFO_LBL_LINE { get; set; }

        /// <summary>
        /// Raster Contrast (v1700)
        /// </summary>
        public virtual string LAYER_INFO_RASTER_CONTRAST { get; set; }

        /// <summary>
        /// Raster Brightness (v1700)
        /// </summary>
        public virtual string LAYER_INFO_RASTER_BRIGHTNESS { get; set; }

        /// <summary>
        /// Raster Opacity (v1700)
        /// </summary>
        public virtual string LAYER_INFO_RASTER_OPACITY { get; set; }

        /// <summary>
        /// Raster use Greyscale (v1700)
        /// </summary>
        public virtual bool LAYER_INFO_RASTER_GREYSCALE { get; set; }

        /// <summary>
        /// Raster image color (v1800)
        /// </summary>
        public virtual string LAYER_INFO_RASTER_COLOR { get; set; }
        
        /// <summary>
        /// Raster image transparency (v1800)
        /// </summary>
        public virtual bool? LAYER_INFO_RASTER_TRANSPARENCY { get; set; }

        #endregion

        #region Private variables

        /// <summary>
        /// Set only by the full constructor; the parameterless constructor leaves it null, and a
        /// clone shares the same collector instance.
        /// </summary>
        private readonly MiProMapperNotSupportedInfos _miProMapperNotSupportedInfos;

        #endregion

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone makes a shallow copy. The clone shares the same theme, label-override
        /// and style-override lists and objects with the original, so a change made through one of
        /// them shows in both.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
    }
}
