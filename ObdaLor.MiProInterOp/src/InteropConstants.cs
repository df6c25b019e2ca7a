/*
 * Gives the layer reader short LINFO_ and THEME_ names for MapBasic codes, many of them renamed
 * from the host's LAYER_INFO_ and THEME_ constants. Attribute codes are passed into LayerInfo or
 * ThemeInfo, while the type, display and visibility values are compared with what those calls
 * return, so a value is meaningful only against the call it belongs to. The members are const, so
 * their numbers are copied into each calling assembly at compile time, and a change to
 * MapBasicConstants reaches callers only when they are rebuilt.
 */
namespace ObdaLor.MiProInterOp
{
    /// <summary>
    /// The LayerInfo and ThemeInfo codes and values the layer reader uses, as int constants under
    /// shorter names; each is the MapBasic constant it names.
    /// </summary>
    public static class InteropConstants
    {
        #region LayerInfo attributes

        /// <summary>
        /// These codes are passed as the attribute argument of LayerInfo(window, layer, code). The
        /// host answers each one as text, whatever the type of the value.
        /// </summary>
        public const int LINFO_NAME = MapBasicConstants.LAYER_INFO_NAME;
        public const int LINFO_EDITABLE = MapBasicConstants.LAYER_INFO_EDITABLE;
        public const int LINFO_SELECTABLE = MapBasicConstants.LAYER_INFO_SELECTABLE;
        public const int LINFO_ZOOM_LAYERED = MapBasicConstants.LAYER_INFO_ZOOM_LAYERED;
        public const int LINFO_ZOOM_MIN = MapBasicConstants.LAYER_INFO_ZOOM_MIN;
        public const int LINFO_ZOOM_MAX = MapBasicConstants.LAYER_INFO_ZOOM_MAX;
        public const int LINFO_COSMETIC = MapBasicConstants.LAYER_INFO_COSMETIC;
        public const int LINFO_PATH = MapBasicConstants.LAYER_INFO_PATH;
        /// <summary>
        /// The answer to LINFO_DISPLAY can be matched against LAYER_INFO_DISPLAY_HIDDEN and
        /// LAYER_INFO_DISPLAY_GLOBAL below.
        /// </summary>
        public const int LINFO_DISPLAY = MapBasicConstants.LAYER_INFO_DISPLAY;
        public const int LINFO_OVR_LINE = MapBasicConstants.LAYER_INFO_OVR_LINE;
        public const int LINFO_OVR_PEN = MapBasicConstants.LAYER_INFO_OVR_PEN;
        public const int LINFO_OVR_BRUSH = MapBasicConstants.LAYER_INFO_OVR_BRUSH;
        public const int LINFO_OVR_SYMBOL = MapBasicConstants.LAYER_INFO_OVR_SYMBOL;
        public const int LINFO_OVR_FONT = MapBasicConstants.LAYER_INFO_OVR_FONT;
        /// <summary>
        /// From here on, names can differ from MapBasic's: LBL becomes LABEL, and some names change
        /// outright, for example LINFO_LABEL_ALLOW_OVERLAP maps to LAYER_INFO_LBL_OVERLAP, so
        /// search by the right-hand constant.
        /// </summary>
        public const int LINFO_LABEL_EXPR = MapBasicConstants.LAYER_INFO_LBL_EXPR;
        public const int LINFO_LABEL_LT = MapBasicConstants.LAYER_INFO_LBL_LT;
        public const int LINFO_LABEL_FONT = MapBasicConstants.LAYER_INFO_LBL_FONT;
        public const int LINFO_LABEL_POS = MapBasicConstants.LAYER_INFO_LBL_POS;
        public const int LINFO_ARROWS = MapBasicConstants.LAYER_INFO_ARROWS;
        public const int LINFO_NODES = MapBasicConstants.LAYER_INFO_NODES;
        public const int LINFO_CENTROIDS = MapBasicConstants.LAYER_INFO_CENTROIDS;
        /// <summary>
        /// Its answer can be matched against THEME_LAYER, RASTER_TAB_LAYER and GRID_LAYER.
        /// </summary>
        public const int LINFO_TYPE = MapBasicConstants.LAYER_INFO_TYPE;
        public const int LINFO_LABEL_VISIBILITY = MapBasicConstants.LAYER_INFO_LBL_VISIBILITY;
        public const int LINFO_LABEL_ZOOM_MIN = MapBasicConstants.LAYER_INFO_LBL_ZOOM_MIN;
        public const int LINFO_LABEL_ZOOM_MAX = MapBasicConstants.LAYER_INFO_LBL_ZOOM_MAX;
        public const int LINFO_LABEL_AUTODISPLAY = MapBasicConstants.LAYER_INFO_LBL_AUTODISPLAY;
        public const int LINFO_LABEL_ALLOW_OVERLAP = MapBasicConstants.LAYER_INFO_LBL_OVERLAP;
        public const int LINFO_LABEL_DUPLICATES = MapBasicConstants.LAYER_INFO_LBL_DUPLICATES;
        public const int LINFO_LABEL_OFFSET = MapBasicConstants.LAYER_INFO_LBL_OFFSET;
        public const int LINFO_LABEL_MAX = MapBasicConstants.LAYER_INFO_LBL_MAX;
        public const int LINFO_LABEL_PARTIALSEGS = MapBasicConstants.LAYER_INFO_LBL_PARTIALSEGS;
        public const int LINFO_HOTLINK_EXPR = MapBasicConstants.LAYER_INFO_HOTLINK_EXPR;
        public const int LINFO_HOTLINK_MODE = MapBasicConstants.LAYER_INFO_HOTLINK_MODE;
        public const int LINFO_HOTLINK_RELATIVE = MapBasicConstants.LAYER_INFO_HOTLINK_RELATIVE;
        public const int LINFO_HOTLINK_OBJECT_COUNT = MapBasicConstants.LAYER_INFO_HOTLINK_COUNT;
        public const int LINFO_LABEL_ORIENTATION = MapBasicConstants.LAYER_INFO_LBL_ORIENTATION;
        /// <summary>
        /// There are three separate alpha codes: this one for the layer, LINFO_LABEL_ALPHA for its
        /// labels and LINFO_ALPHA, further down, for raster images. LINFO_TRANSLUCENCY is yet
        /// another code, read against DEFAULT_TRANSLUCENCY_LEVEL.
        /// </summary>
        public const int LINFO_LAYER_ALPHA = MapBasicConstants.LAYER_INFO_LAYER_ALPHA;
        public const int LINFO_TRANSLUCENCY = MapBasicConstants.LAYER_INFO_LAYER_TRANSLUCENCY;
        public const int LINFO_LABEL_ALPHA = MapBasicConstants.LAYER_INFO_LABEL_ALPHA;
        public const int LINFO_LAYERLISTID = MapBasicConstants.LAYER_INFO_LAYERLIST_ID;
        /// <summary>
        /// Maps to the parent group id, which ties a layer to the group layer that holds it.
        /// </summary>
        public const int LINFO_PARENTID = MapBasicConstants.LAYER_INFO_PARENT_GROUP_ID;
        /// <summary>
        /// The _COUNT codes ask how many overrides of a kind a layer has, and the _CURRENT codes
        /// ask which one is current.
        /// </summary>
        public const int LINFO_OVR_STYLE_COUNT = MapBasicConstants.LAYER_INFO_OVR_STYLE_COUNT;
        public const int LINFO_OVR_LABEL_COUNT = MapBasicConstants.LAYER_INFO_OVR_LBL_COUNT;
        public const int LINFO_OVR_STYLE_CURRENT = MapBasicConstants.LAYER_INFO_OVR_STYLE_CURRENT;
        public const int LINFO_OVR_LABEL_CURRENT = MapBasicConstants.LAYER_INFO_OVR_LBL_CURRENT;
        public const int LINFO_OVR_LINE_COUNT = MapBasicConstants.LAYER_INFO_OVR_LINE_COUNT;
        public const int LINFO_OVR_PEN_COUNT = MapBasicConstants.LAYER_INFO_OVR_PEN_COUNT;
        public const int LINFO_OVR_BRUSH_COUNT = MapBasicConstants.LAYER_INFO_OVR_BRUSH_COUNT;
        public const int LINFO_OVR_SYMBOL_COUNT = MapBasicConstants.LAYER_INFO_OVR_SYMBOL_COUNT;
        public const int LINFO_OVR_FONT_COUNT = MapBasicConstants.LAYER_INFO_OVR_FONT_COUNT;
        public const int LINFO_TILE_SERVER_LEVEL = MapBasicConstants.LAYER_INFO_TILE_SERVER_LEVEL;
        public const int LINFO_LABEL_AUTOPOS = MapBasicConstants.LAYER_INFO_LBL_AUTO_POSITION;
        public const int LINFO_LABEL_CURVED_BEST_POSITION = MapBasicConstants.LAYER_INFO_LBL_CURVED_BEST_POSITION;
        public const int LINFO_LABEL_CURVED_FALLBACK = MapBasicConstants.LAYER_INFO_LBL_CURVED_FALLBACK;
        public const int LINFO_USE_LABEL_ABBREVIATION = MapBasicConstants.LAYER_INFO_LBL_USE_ABBREVIATION;
        public const int LINFO_LABEL_ORDER = MapBasicConstants.LAYER_INFO_LBL_ORDER;
        /// <summary>
        /// LINFO_NICKNAME maps to the friendly name code and LINFO_PRIMIDALIAS maps to the alias
        /// code; neither one is LINFO_NAME.
        /// </summary>
        public const int LINFO_NICKNAME = MapBasicConstants.LAYER_INFO_FRIENDLY_NAME;
        public const int LINFO_LABEL_POS_RETRY = MapBasicConstants.LAYER_INFO_LABEL_POS_RETRY;
        public const int LINFO_PRIMIDALIAS = MapBasicConstants.LAYER_INFO_ALIAS;
        public const int LINFO_LABEL_LINE = MapBasicConstants.LAYER_INFO_LBL_LINE_PEN;
        /// <summary>
        /// These four map to raster-only MapBasic codes despite their plain names.
        /// </summary>
        public const int LINFO_CONTRAST = MapBasicConstants.LAYER_INFO_RASTER_CONTRAST;
        public const int LINFO_BRIGHTNESS = MapBasicConstants.LAYER_INFO_RASTER_BRIGHTNESS;
        public const int LINFO_ALPHA = MapBasicConstants.LAYER_INFO_RASTER_ALPHA;
        public const int LINFO_GREYSCALE = MapBasicConstants.LAYER_INFO_RASTER_GREYSCALE;
        public const int LINFO_LBL_EXPRESSION_TABLE = MapBasicConstants.LAYER_INFO_LABEL_EXPR_TABLE;
        public const int LINFO_LABEL_CURVED_OVERHANG = MapBasicConstants.LAYER_INFO_LBL_CURVED_PERCENT_OVER;

        #endregion

        #region Layer types and display modes

        /// <summary>
        /// THEME_LAYER is a LayerInfo type value, the thematic layer type, and not a ThemeInfo
        /// code, despite its name. RASTER_TAB_LAYER maps to the image layer type.
        /// </summary>
        public const int THEME_LAYER = MapBasicConstants.LAYER_INFO_TYPE_THEMATIC;
        public const int RASTER_TAB_LAYER = MapBasicConstants.LAYER_INFO_TYPE_IMAGE;
        public const int GRID_LAYER = MapBasicConstants.LAYER_INFO_TYPE_GRID;
        /// <summary>
        /// These are values returned for LINFO_DISPLAY; HIDDEN maps to the display-off value.
        /// </summary>
        public const int LAYER_INFO_DISPLAY_HIDDEN = MapBasicConstants.LAYER_INFO_DISPLAY_OFF;
        public const int LAYER_INFO_DISPLAY_GLOBAL = MapBasicConstants.LAYER_INFO_DISPLAY_GLOBAL;
        /// <summary>
        /// A theme's display is read through LayerInfo, so it takes the layer display values.
        /// </summary>
        public const int THEME_INFO_DISPLAY_HIDDEN = MapBasicConstants.LAYER_INFO_DISPLAY_OFF;
        /// <summary>
        /// This is a style override visibility value, from a different group than the layer display
        /// values.
        /// </summary>
        public const int STYLE_OVERRIDE_VISIBILITY_HIDDEN = MapBasicConstants.STYLE_OVR_INFO_VIS_OFF;
        /// <summary>
        /// No MapBasic constant: 0 is fully opaque, so any higher translucency is reported.
        /// </summary>
        public const int DEFAULT_TRANSLUCENCY_LEVEL = 0;

        #endregion

        #region ThemeInfo attributes and theme types

        /// <summary>
        /// These codes are passed to ThemeInfo; THEME_INFO_TABLE maps to the MapBasic table alias
        /// code.
        /// </summary>
        public const int THEME_INFO_TYPE = MapBasicConstants.THEME_INFO_TYPE;
        public const int THEME_INFO_TABLE = MapBasicConstants.THEME_INFO_TABLE_ALIAS;
        /// <summary>
        /// These are values returned for THEME_INFO_TYPE; BAR_CHART, PIE_CHART and INDIVIDUAL map
        /// to MapBasic's BARS, PIES and UNIQUE.
        /// </summary>
        public const int THEME_INFO_TYPE_RANGES = MapBasicConstants.THEME_TYPE_RANGES;
        public const int THEME_INFO_TYPE_BAR_CHART = MapBasicConstants.THEME_TYPE_BARS;
        public const int THEME_INFO_TYPE_PIE_CHART = MapBasicConstants.THEME_TYPE_PIES;
        public const int THEME_INFO_TYPE_GRADUATED = MapBasicConstants.THEME_TYPE_GRADUATED;
        public const int THEME_INFO_TYPE_INDIVIDUAL = MapBasicConstants.THEME_TYPE_UNIQUE;

        #endregion
    }
}
