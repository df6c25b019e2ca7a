namespace ObdaLor.MiProInterOp
{
    /// <summary>
    /// Attribute codes and result values of the layer, Layer Control selection and theme queries.
    /// Each enum mixes codes passed to a query with values it returns, so members share numbers.
    /// </summary>
    public static class LayerAttributes
    {
        public enum LayerInfoAttributes
        {
            LayerInfoAlias = MapBasicConstants.LAYER_INFO_NAME,
            /// <summary>
            /// The name LayerInfo reports for a theme layer describes the theme's criteria.
            /// </summary>
            FilterClause = MapBasicConstants.LAYER_INFO_NAME,
            Type = MapBasicConstants.LAYER_INFO_TYPE,
            /// <summary>
            /// Reported as the layer type when the map itself, not a layer, is selected.
            /// </summary>
            MapType = MapBasicConstants.LC_SEL_INFO_TYPE_MAP,
            RegularType = MapBasicConstants.LAYER_INFO_TYPE_NORMAL,
            ThemeOverrideType = MapBasicConstants.LAYER_INFO_TYPE_THEMATIC
        }

        public enum SelectionInfoAttributes
        {
            InfoType = MapBasicConstants.LC_SEL_INFO_TYPE,
            MapWindowId = MapBasicConstants.LC_SEL_INFO_MAPWIN_ID,
            LayerNumber = MapBasicConstants.LC_SEL_INFO_LAYER_ID
        }

        public enum ThemeInfoAttributes
        {
            Type = MapBasicConstants.THEME_INFO_TYPE,
            BaseTable = MapBasicConstants.THEME_INFO_TABLE_ALIAS,
            RangeTheme = MapBasicConstants.THEME_TYPE_RANGES,
            DotDensity = MapBasicConstants.THEME_TYPE_DOTDENSITY,
            IndividualValue = MapBasicConstants.THEME_TYPE_UNIQUE
        }
    }
}
