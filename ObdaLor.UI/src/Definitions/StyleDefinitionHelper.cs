using AutoMapper;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.UI.Utils;

namespace ObdaLor.UI.Definitions
{
    /// <summary>
    /// Class to hold Style Definition mapping
    /// </summary> 
    public class StyleDefinitionHelper
    {
        private IMapper _mapper;

        /// <summary>
        /// Constructor to make a new Style Definition mapper
        /// </summary>   
        public StyleDefinitionHelper()
        {           
            _mapper = ObjectMapperConfigs.MapBasicStylesMapper();
        }

        /// <summary>
        /// Creates a new Point Style for a Dot Density theme
        /// </summary>
        /// <param name="color">The color property for the SSMapBasicFontSymbol</param>
        /// <param name="shape">The boolean to select the charcater to be used as the rendered shape for the dot.</param>
        /// <param name="size">The size of the SSMapBasicFontSymbol dot in points</param>
        /// <returns>A PointStyle for a Dot Density theme</returns>
        public Style BuildPointStyleForDotDensityTheme(string color, bool shape, int size)
        {
            // The dot glyph comes from the MapInfo Symbols font, and the shape flag only chooses
            // between character code 33 and character code 35. Bold, border, drop shadow and
            // rotation are fixed, so only the color and size vary between dot density themes.
            SSMapBasicFontSymbol dotDensityMapBasicFontSymbol=  new SSMapBasicFontSymbol
                                                                    {
                                                                        bold = false,
                                                                        border = "",
                                                                        color= color,
                                                                        dropShadow = false,
                                                                        fontName = MapBasicFontFamily.MapInfoSymbols,
                                                                        rotation = 0,
                                                                        shape = shape ? 33 : 35,
                                                                        size = size
                                                                    };

            return new PointStyle
            {
                mapBasicSymbol = dotDensityMapBasicFontSymbol
            };
        }
        /// <summary>
        /// Build out a composite style which complys to Spectrum Spatial data structure for Override Themes
        /// </summary>
        /// <param name="brush"></param>
        /// <param name="pen"></param>
        /// <param name="symbol"></param>
        /// <param name="line"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        public Style BuildCompositeStyle(MapBasicBrush brush, MapBasicPen pen, MapBasicSymbol symbol,
            MapBasicPen line, MapBasicFont font = null)
        {
            // Each sub-style is set only when its input is non-null. If all five inputs are null,
            // the result is an empty composite style, not null.
            MapBasicCompositeStyle compositeStyle = new MapBasicCompositeStyle();

            // An area style is built when either a brush or a pen is present. BuildAreaStyle
            // leaves the missing half null, so a border-only or fill-only override still produces
            // an area style.
            if (brush != null || pen != null)
            {
                // The cast is valid because BuildAreaStyle always returns an AreaStyle. If that
                // method's return type changes, this cast throws at run time.
                compositeStyle.areaStyle = (AreaStyle)BuildAreaStyle(brush, pen);
            }
            if (symbol != null)
            {
                compositeStyle.pointStyle = (PointStyle)BuildPointStyle(symbol);
            }
            if (line != null)
            {
                compositeStyle.lineStyle = (LineStyle)BuildLineStyle(line);
            }
            if (font != null)
            {
                compositeStyle.textStyle = (MapBasicTextStyle)BuildTextStyle(font);
            }

            return compositeStyle;
        }
        

        /// <summary>
        /// Build out a Text Style Instance which complyies with Spectrum Spatial Data Structure
        /// </summary>
        /// <param name="font"></param>
        /// <returns></returns>
        public Style BuildTextStyle(MapBasicFont font)
        {
            
                // The conversion from desktop font to server font style depends entirely on the
                // mapping configured in MapBasicStylesMapper. A property missing from that
                // configuration is silently absent here.
                MapBasicFontStyle fontStyleModel = _mapper.Map<MapBasicFont, MapBasicFontStyle>(font);
                return new MapBasicTextStyle
                           {
                               mapBasicFontStyle = fontStyleModel
                           };
        }

        /// <summary>
        /// Build out a point style which complies with Spectrum Spatial Data Structure
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public Style BuildPointStyle(MapBasicSymbol symbol)
        {
            var modelPointStyle = new PointStyle();

            // Stays null for any symbol type not listed in the switch. In that case a PointStyle
            // is still returned, but with no symbol.
            SSMapBasicSymbol mapBasicSymbol= null;

            //based on the type of symbol
            switch (symbol.Type)
            {
                case MapBasicSymbolType.MapBasic:
                    // The cast must agree with symbol.Type. A symbol whose Type does not match its
                    // runtime class throws InvalidCastException here.
                    mapBasicSymbol = _mapper.Map<MapBasic30Symbol, SSMapBasic30Symbol>((MapBasic30Symbol)symbol);
                    break;
                case MapBasicSymbolType.BitmapSymbol:
                    mapBasicSymbol = _mapper.Map<MapBasicBitmapSymbol, SSMapBasicBitmapSymbol>((MapBasicBitmapSymbol)symbol);
                    break;
                case MapBasicSymbolType.FontSymbol:
                    mapBasicSymbol = _mapper.Map<MapBasicFontSymbol, SSMapBasicFontSymbol>((MapBasicFontSymbol)symbol);
                    break;
            }
            modelPointStyle.mapBasicSymbol = mapBasicSymbol;
           

            return modelPointStyle;
        }

        /// <summary>
        /// Build out a Grid Style needed for setting override properties. This is a discreet call within the overall style structure since in Spectrum Spatial, 
        /// we can only renderer a style at a time
        /// </summary>
        /// <param name="rasterContrast">Contrast of grid</param>
        /// <param name="rasterBrightness">Brigtness of grid</param>
        /// <param name="rasterAlpha">Transparency of grid</param>
        /// <param name="rasterGreyscale">Grayscale of grid</param>
        /// <returns></returns>
        public Style BuildGridStyle(string rasterContrast, string rasterBrightness, string rasterAlpha, bool rasterGreyscale)
        {
            // Contrast, brightness and opacity are passed through as strings without parsing or
            // range checks. The server receives exactly what the caller supplied.
            var grid = new GridStyle
                           {
                               contrast = rasterContrast,
                               brightness = rasterBrightness,
                               opacity = rasterAlpha,
                               isGrayScale = rasterGreyscale
                           };
            // The grid style is wrapped in its own composite style holding nothing else, so it is
            // sent as a separate override rather than merged with the other sub-styles.
            return new MapBasicCompositeStyle
                       {
                           gridStyle = grid
                       };
        }

        /// <summary>
        /// Build out a Raster Style needed for setting override properties. This is a discreet call within the overall style structure since in Spectrum Spatial, 
        ///  we can only render a style at a time
        /// </summary>
        /// <param name="rasterContrast">Contrast of raster</param>
        /// <param name="rasterBrightness">Brightness of raster</param>
        /// <param name="rasterAlpha">Transparency of raster</param>
        /// <param name="rasterGreyscale">Grayscale of raster</param>
        /// <param name="color">Transparent Color of raster</param>
        /// <param name="isTransparent">Is transparency enabled</param>
        /// <returns></returns>
        public Style BuildRasterStyle(string rasterContrast, string rasterBrightness, string rasterAlpha, bool rasterGreyscale, string color, bool? isTransparent)
        {
            var raster = new RasterStyle()
                {
                    contrast = rasterContrast,
                    brightness = rasterBrightness,
                    opacity = rasterAlpha,
                    isGrayScale = rasterGreyscale
                };
            // When the color is empty, transparentColor is left unset rather than set to an empty
            // string. The same applies to the flag below when it is null, which leaves the server
            // default in place.
            if (!string.IsNullOrEmpty(color))
            {
                raster.transparentColor = color;
            }
            if (isTransparent.HasValue)
            {
                raster.isTransparentColorEnabled = isTransparent.Value;
            }

            // Like the grid style, the raster style goes out alone inside its own composite style.
            return new MapBasicCompositeStyle
            {
                rasterStyle = raster
            };
        }
        /// <summary>
        /// Build out an area style which complies with Spectrum Spatial Data Structure
        /// </summary>
        /// <param name="brush"></param>
        /// <param name="pen"></param>
        /// <returns></returns>
        public Style BuildAreaStyle(MapBasicBrush brush, MapBasicPen pen = null)
        {
            var modelStyle = new AreaStyle();

            if (pen != null)
            {
                // The pen is mapped before the brush, but the two are independent. Either one may
                // be absent, and the matching property then stays null.
                SSMapBasicPen penModel = _mapper.Map<MapBasicPen, SSMapBasicPen>(pen);
                modelStyle.mapBasicPen = penModel;
            }
                

            if (brush != null)
            {
                SSMapBasicBrush brushModel = _mapper.Map<MapBasicBrush, SSMapBasicBrush>(brush);
                modelStyle.mapBasicBrush = brushModel;
            }
                

            return modelStyle;
        }


        /// <summary>
        /// Build out a Line Style which complyies with Spectrum Spatial Data Structure
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public Style BuildLineStyle(MapBasicPen line)
        {
            var lineModel = new LineStyle();
            
            // A line style reuses the pen mapping used for area borders, so a change to the pen
            // mapping affects both line styles and area borders.
            var penModel = _mapper.Map<MapBasicPen, SSMapBasicPen>(line);
            
            lineModel.mapBasicPen = penModel;
            return lineModel;
        }        

    }
}
