/*
 * Turns style override settings into StyleOverrideTheme objects for a published layer. The static
 * GetOverrideThemes path maps each per-zoom override record to a theme that carries a composite
 * style, zoom visibility constraints and a visibility flag. The instance path handles one
 * layer-wide override. A constructor captures either vector styles or grid/raster adjustments
 * along with the override kind, and GetTheme later chooses the StyleDefinitionHelper build call
 * that matches that kind.
 */
using System.Collections.Generic;
using ObdaLor.MiProInterOp;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

namespace ObdaLor.UI.Definitions
{
    /// <summary>
    /// Each instance holds only the fields its constructor set, and the others stay null or
    /// default. GetTheme reads only the group of fields that matches _overrideThemeType.
    /// </summary>
    public class OverrideThemeDefinitionBuilder : IThemeDefinitionBuilder
    {
        private readonly MapBasicBrush _overrideBrush;
        private readonly MapBasicPen _overridePen;
        private readonly MapBasicSymbol _overrideSymbol;
        private readonly MapBasicPen _overrideLine;
        private readonly MapBasicFont _overrideFont;
        private readonly string _contrast;
        private readonly string _brightness;
        private readonly string _opacity;
        private readonly bool _greyScale;
        private readonly string _color;
        private readonly bool? _isTransparent;
        private readonly OverrideLayerType _overrideThemeType;

        /// <summary>
        /// Vector form: the kind is fixed to Normal, so GetTheme builds a composite style from
        /// these five styles. Any of the five may be null, because the per-record path below also
        /// passes nulls for missing styles.
        /// </summary>
        public OverrideThemeDefinitionBuilder(MapBasicBrush overrideBrush, MapBasicPen overridePen,
            MapBasicSymbol overrideSymbol, MapBasicPen overrideLine, MapBasicFont overrideFont)
        {
            _overrideBrush = overrideBrush;
            _overridePen = overridePen;
            _overrideSymbol = overrideSymbol;
            _overrideLine = overrideLine;
            _overrideFont = overrideFont;
            _overrideThemeType = OverrideLayerType.Normal;
        }

        /// <summary>
        /// Grid/raster form: GetTheme reads color and transparency only when the kind is Raster,
        /// and a Grid kind ignores them.
        /// </summary>
        public OverrideThemeDefinitionBuilder(string contrast, string brightness, string opacity, bool greyScale, OverrideLayerType overrideThemeType, string color="", bool? isTransparent=null)
        {
            _contrast = contrast;
            _brightness = brightness;
            _opacity = opacity;
            _greyScale = greyScale;
            _overrideThemeType = overrideThemeType;
            _color = color;
            _isTransparent = isTransparent;
        }
        /// <summary>
        /// Returns an empty list, never null, for null or empty input. Otherwise it returns one
        /// theme per record in input order, so three records give three themes.
        /// </summary>
        public static List<Theme> GetOverrideThemes(List<MiProStyleOverrideInfo> styleOverrideInfos)
        {
            var themes = new List<Theme>();
            if (styleOverrideInfos != null && styleOverrideInfos.Count>0)
            {
                foreach (var styleOverrideInfo in styleOverrideInfos)
                {
                    var theme = GetStyleOverrideTheme(styleOverrideInfo);
                    themes.Add(theme);
                }
            }

            return themes;
        }

        public Theme GetTheme()
        {
            var styleOverrideTheme = new StyleOverrideTheme();
            var styleDefinitionHelper = new StyleDefinitionHelper();
            MapBasicCompositeStyle partialStyle = null;
            // A kind that matches none of the three branches leaves partialStyle null, so the
            // theme is returned with no style but still renderable.
            if (_overrideThemeType.Equals(OverrideLayerType.Normal))
            {
              partialStyle = (MapBasicCompositeStyle)styleDefinitionHelper.BuildCompositeStyle(_overrideBrush, _overridePen, _overrideSymbol, _overrideLine, _overrideFont);}
            else if (_overrideThemeType.Equals(OverrideLayerType.Grid))
            {
                partialStyle =  (MapBasicCompositeStyle)styleDefinitionHelper.BuildGridStyle(_contrast, _brightness, _opacity, _greyScale);
            }
            else if (_overrideThemeType.Equals(OverrideLayerType.Raster))
            {
                partialStyle = (MapBasicCompositeStyle)styleDefinitionHelper.BuildRasterStyle(_contrast, _brightness, _opacity, _greyScale, _color, _isTransparent);
            }
            styleOverrideTheme.style = partialStyle;
            // Layer-wide overrides are always marked renderable here, while per-record overrides
            // below take visibility from their own flag.
            styleOverrideTheme.renderable = true;
            return styleOverrideTheme;
        }

        private static Theme GetStyleOverrideTheme(MiProStyleOverrideInfo styleOverrideInfo)
        {
            // Only the first entry of each style list is used, and a null or empty list leaves
            // that slot null. For example, two brushes and no pens give the first brush and a null
            // pen.
            MapBasicBrush tempBrush = null;
            if (styleOverrideInfo.BRUSHES != null && styleOverrideInfo.BRUSHES.Count>0)
            {
                tempBrush = styleOverrideInfo.BRUSHES[0];
            }
            MapBasicPen tempLine = null;
            if (styleOverrideInfo.LINES != null && styleOverrideInfo.LINES.Count>0)
            {
                tempLine = styleOverrideInfo.LINES[0];
            }
            MapBasicPen tempPen = null;
            if (styleOverrideInfo.PENS != null && styleOverrideInfo.PENS.Count>0)
            {
                tempPen = styleOverrideInfo.PENS[0];
            }
            MapBasicSymbol tempSymbol = null;
            if (styleOverrideInfo.SYMBOLS != null && styleOverrideInfo.SYMBOLS.Count>0)
            {
                tempSymbol = styleOverrideInfo.SYMBOLS[0];
            }
            MapBasicFont tempFont = null;
            if (styleOverrideInfo.FONTS != null && styleOverrideInfo.FONTS.Count>0)
            {
                tempFont = styleOverrideInfo.FONTS[0];
            }

            var styleDefinitionHelper = new StyleDefinitionHelper();
            var tempStyle = (MapBasicCompositeStyle)styleDefinitionHelper.BuildCompositeStyle(
                tempBrush,
                tempPen, tempSymbol,
                tempLine, tempFont);

            // The theme is hidden only when the visibility flag equals the hidden constant, and
            // any other value renders it. The override's zoom maximum, minimum, unit and scale
            // mode become its visibility constraint list.
            var returnValue = new StyleOverrideTheme {style = tempStyle,
                visibilityConstraintList =
                    StubbUtils.AddVisibilityConstraintList(styleOverrideInfo.STYLE_OVERRIDE_ZOOM_MAX,
                        styleOverrideInfo.STYLE_OVERRIDE_ZOOM_MIN, styleOverrideInfo.ZOOM_UNIT,
                        styleOverrideInfo.USE_SCALE),
                renderable = styleOverrideInfo.STYLE_OVERRIDE_VISIBILITY != InteropConstants.STYLE_OVERRIDE_VISIBILITY_HIDDEN};
            return returnValue;
        }
    }
}
