namespace ObdaLor.MiProInterOp.ObjectInfo.Layers
{
    /// <summary>
    /// PieChartThemeInfo attribute codes.
    /// </summary>
    public enum MiProPieChartThemeInfoProperties
    {
        Graduation = MapBasicConstants.PIECHARTTHEME_INFO_GRADUATION,
        Orientation = MapBasicConstants.PIECHARTTHEME_INFO_ORIENTATION,
        Pen = MapBasicConstants.PIECHARTTHEME_INFO_PEN,
        GraduatedPie = MapBasicConstants.PIECHARTTHEME_GRADUATED,
        HalfPie = MapBasicConstants.PIECHARTTHEME_HALF_PIE,
        Diameter = MapBasicConstants.PIECHARTTHEME_DIAMETER,
        DiameterUnit = MapBasicConstants.PIECHARTTHEME_DIAMETER_UNIT,
        DiameterValue = MapBasicConstants.PIECHARTTHEME_DIAMETER_VALUE,
        StartAngle = MapBasicConstants.PIECHARTTHEME_START_ANGLE,
        Clockwise = MapBasicConstants.PIECHARTTHEME_CLOCKWISE
    }

    /// <summary>
    /// PieChartThemeItemInfo attribute codes.
    /// </summary>
    public enum MiProPieChartThemeItemInfoProperties
    {
        Brush = MapBasicConstants.PIECHARTTHEME_ITEM_INFO_BRUSH
    }

    /// <summary>
    /// RangeThemeItemInfo attribute codes; Min and Max are the range's bounds.
    /// </summary>
    public enum MiProRangeThemeItemInfoProperties
    {
        Line = MapBasicConstants.RANGETHEME_ITEM_INFO_LINE,
        Pen = MapBasicConstants.RANGETHEME_ITEM_INFO_PEN,
        Brush = MapBasicConstants.RANGETHEME_ITEM_INFO_BRUSH,
        Symbol = MapBasicConstants.RANGETHEME_ITEM_INFO_SYMBOL,
        Min = MapBasicConstants.RANGETHEME_ITEM_INFO_FROM,
        Max = MapBasicConstants.RANGETHEME_ITEM_INFO_TO
    }

    /// <summary>
    /// Label anchor positions as LayerInfo reports them.
    /// </summary>
    public enum MiProLabelPosition
    {
        MiddleCenter = MapBasicConstants.LAYER_INFO_LBL_POS_CC,
        TopCenter = MapBasicConstants.LAYER_INFO_LBL_POS_TC,
        TopRight = MapBasicConstants.LAYER_INFO_LBL_POS_TR,
        MiddleLeft = MapBasicConstants.LAYER_INFO_LBL_POS_CL,
        MiddleRight = MapBasicConstants.LAYER_INFO_LBL_POS_CR,
        BottomLeft = MapBasicConstants.LAYER_INFO_LBL_POS_BL,
        BottomCenter = MapBasicConstants.LAYER_INFO_LBL_POS_BC,
        BottomRight = MapBasicConstants.LAYER_INFO_LBL_POS_BR
    }

    public enum MiProLabelOrientation
    {
        Curved = MapBasicConstants.LAYER_INFO_LABEL_ORIENT_CURVED
    }

    /// <summary>
    /// Label orientations as LayerInfo reports them, named after the orientation they are sent as.
    /// Perpendicular stands for the curved orientation, the third one MapBasic reports.
    /// </summary>
    public enum MiLabelRelativeOrientationType
    {
        Horizontal = MapBasicConstants.LAYER_INFO_LABEL_ORIENT_HORIZONTAL,
        Line = MapBasicConstants.LAYER_INFO_LABEL_ORIENT_PARALLEL,
        Perpendicular = MapBasicConstants.LAYER_INFO_LABEL_ORIENT_CURVED
    }

    public enum MiProLabelVisibility
    {
        VisibleInRange = MapBasicConstants.LAYER_INFO_LBL_VIS_ZOOM,
        VisibleWhenTurnedOn = MapBasicConstants.LAYER_INFO_LBL_VIS_ON
    }

    public enum MiProLabelOverrideInfoProperties
    {
        Expression = MapBasicConstants.LBL_OVR_INFO_EXPR
    }

    public enum MiProLabelOverrideVisibility
    {
        Off = MapBasicConstants.LBL_OVR_INFO_VIS_OFF
    }

    public enum MapDisplay
    {
        LAYER_DISPLAY_OFF = MapBasicConstants.LAYER_INFO_DISPLAY_OFF
    }

    /// <summary>
    /// Layer types with no MapBasic LAYER_INFO_TYPE code; numbered after the last one (gridline, 7)
    /// so that they never equal a type MapBasic reports.
    /// </summary>
    public enum MiProLayerType
    {
        Group = MapBasicConstants.LAYER_INFO_TYPE_GRIDLINE + 1,
        Ftb
    }

    /// <summary>
    /// Display values compared with int theme and layer display settings.
    /// </summary>
    public static class MapInfoDisplay
    {
        public const int Off = MapBasicConstants.LAYER_INFO_DISPLAY_OFF;
    }

    /// <summary>
    /// Layer type values compared with int LAYER_INFO_TYPE settings.
    /// </summary>
    public static class MiProLayerInfoType
    {
        public const int Thematic = MapBasicConstants.LAYER_INFO_TYPE_THEMATIC;
    }
}
