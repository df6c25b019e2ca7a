/*
 * Converts a desktop dot density theme description into a DotDensityTheme for the spatial server.
 * GetTheme reads only the info object passed to the constructor, so each call builds a fresh theme
 * from the same source. The style helper turns the colour, square flag and size into a point
 * style, and the shared StubbUtils helper adds zoom or scale limits. Legend text is added only
 * when the server version supports it.
 */
using ObdaLor.Common;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

namespace ObdaLor.UI.Definitions
{
    public class DotDensityThemeDefinitionBuilder : IThemeDefinitionBuilder
    {
        private MiProDotDensityThemeInfo _themeInfo;

        public DotDensityThemeDefinitionBuilder(MiProDotDensityThemeInfo miProDotDensityThemeInfo)
        {
            _themeInfo = miProDotDensityThemeInfo;
        }

        public Theme GetTheme()
        {
            var styleHelper = new StyleDefinitionHelper();
            // Only the first expression in the list is used, so the list must hold at least one
            // entry. The theme is renderable for every display setting except Off, and valuePerDot
            // takes the concentration value.
            var theme = new DotDensityTheme
            {
                renderable = _themeInfo.THEME_INFO_DISPLAY != ObdaLor.MiProInterOp.ObjectInfo.Layers.MapInfoDisplay.Off,
                expression = _themeInfo.THEME_INFO_EXPRESSION_LIST[0],
                valuePerDot = _themeInfo.DOTDENSITYTHEME_INFO_CONCENTRATION,
                pointStyle = styleHelper.BuildPointStyleForDotDensityTheme(_themeInfo.DOTDENSITYTHEME_INFO_COLOR,
                                                                           _themeInfo.DOTDENSITYTHEME_INFO_SQUARE,
                                                                           _themeInfo.DOTDENSITYTHEME_INFO_SIZE)
            };

            if (_themeInfo.THEME_INFO_HAS_ZOOM_CONSTRAINT)
            {
                theme.visibilityConstraintList = StubbUtils.AddVisibilityConstraintList(_themeInfo.THEME_INFO_ZOOM_MAX,
                                                                                        _themeInfo.THEME_INFO_ZOOM_MIN,
                                                                                        _themeInfo.THEME_INFO_ZOOM_UNIT,
                                                                                        _themeInfo.USE_SCALE);
            }

            if (VersionsManager.Instance.SupportsLegendRowOverride())
            {
                theme.legendRowOverride = new LegendRowOverride()
                {
                    description = _themeInfo.THEME_ITEM_INFO.THEME_ITEM_INFO_LABEL,
                    visible = _themeInfo.THEME_ITEM_INFO.THEME_ITEM_INFO_VISIBLE
                };
            }

            return theme;
        }
    }
}
