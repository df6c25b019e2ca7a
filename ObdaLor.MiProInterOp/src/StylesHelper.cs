/*
 * Parses MapBasic style clause strings such as Pen(...), Brush(...), Symbol(...) and Font(...)
 * into the style objects, turning colors into rgb() text. Each Get...FromString method first calls
 * GetMbStyleClauseValues to cut out the text between the parentheses and split it on commas. It
 * then chooses what to build from the number of values, and a count it does not expect gives null.
 * Colors go through MiProColorAsRgb, and font symbol effect bits go through ParseEffects. The
 * class keeps no state beyond constants and default style strings.
 */
using ObdaLor.MiProInterOp.ObjectInfo.Styles;
using System;
using System.Web;
using System.Text;
using ObdaLor.Common.Utils;

namespace ObdaLor.MiProInterOp
{
    public class StylesHelper
    {
        private const int PEN_CLAUSE_SIZE = 3; //Pen(width, pattern, color)
        private const int BRUSH_CLAUSE_MINSIZE = 2; //Brush(pattern, foreColor)
        private const int BRUSH_CLAUSE_MAXSIZE = 3; //Brush(pattern, foreColor, backColor)
        private const int SYMBOL30_CLAUSE_SIZE = 3; // 3.0 Symbol(shape, color, size)
        private const int FONTSYMBOL_CLAUSE_SIZE = 6; //Symbol(shape, color, size, fontname, bold, rotation)
        private const int CUSTOMSYMBOL_CLAUSE_SIZE = 4; //Symbol(path, color, size, customstyle)
        private const int FONT_CLAUSE_MINSIZE = 4; //Font(fontname, style, size, forecolor)
        private const int FONT_CLAUSE_MAXSIZE = 5; //Font(fontname, style, size, forecolor, backcolor)
        /// <summary>
        /// Stripped from both ends of quoted values such as font names and bitmap paths, so a value
        /// like "Arial" with its quotes and a leading space becomes Arial.
        /// </summary>
        private static char[] charsToTrim = {' ', '"' };
        /// <summary>
        /// Any 3.0 shape at or below this value is swapped for a font symbol in
        /// GetSymbolFromString.
        /// </summary>
        private const int NULL_SHAPE_IN_MAPINFO_3_0_SYMBOLS = 31;  // In 3.0 symbols we use shape 31 to represent a null shape
        private const int NULL_SHAPE_IN_MAPINFO_SYMBOLS = 32;   // In MapInfo Symbols font we use shape 32 for a null shape


        /// <summary>
        /// Default styles are written in the same clause form the parsers accept; for example
        /// DefaultFontStyle splits into four values and so parses with no background color.
        /// </summary>
        public static string DefaultLinePenStyle => @"Pen (1, 2, 0)";
        public static string DefaultRegionPenStyle => @"Pen (1, 2, 0)";
        public static string DefaultRegionBrushStyle => @"Brush(2, 16777215, 16777215)";
        public static string DefaultSymbolStyle => "Symbol (35, 0, 12)";  //default "Symbol (35, 0, 12)" 3.0 symbol, black, size 12, shape id 35
        public static string DefaultFontStyle => @"Font (""Arial"",0,9,0)";   //default Font ("Arial",0,9,0) Arial font, plain(0), size 9, black

        public static int DefaultContrast => 100;
        public static int DefaultBrightness => 100;
        public static int DefaultOpacity => 1;
        public static int DefaultAlpha => 0;


    /// <summary>
    /// Returns a pen only when the clause holds exactly three values; a null or empty string, a
    /// missing parenthesis or any other count gives null. For example, "Pen(1,2,0)" yields the
    /// values "1", "2" and "0" for width, pattern and color.
    /// </summary>
    public static MapBasicPen GetPenFromString(string mbPenString)
        {
            //MapInfo string format by legacy MapInfoX: Pen (width, pattern, color)
            var arr = GetMbStyleClauseValues(mbPenString); 
            if (arr != null && arr.Length == PEN_CLAUSE_SIZE)
            {
                return new MapBasicPen()
                {
                    Width = TypesUtils.GetInt(arr[0]),
                    Pattern = TypesUtils.GetInt(arr[1]),
                    Color = MiProColorAsRgb(arr[2])
                };
            }
            return null;
        }

        /// <summary>
        /// Accepts two or three values; with two, BackgroundColor stays null rather than getting a
        /// default color, so callers must handle a missing background.
        /// </summary>
        public static MapBasicBrush GetBrushFromString(string mbBrushString)
        {
            //MapInfo string format: brush(2,123) or brush(2,123,255)
            var arr = GetMbStyleClauseValues(mbBrushString);
            if (arr != null)
                if (arr.Length == BRUSH_CLAUSE_MINSIZE || arr.Length == BRUSH_CLAUSE_MAXSIZE)
                {
                    return new MapBasicBrush()
                    {
                        Pattern = TypesUtils.GetInt(arr[0]),
                        ForegroundColor = MiProColorAsRgb(arr[1]),
                        BackgroundColor = arr.Length == BRUSH_CLAUSE_MAXSIZE ? MiProColorAsRgb(arr[2]) : null,
                    };
                }
            return null;
        }

        /// <summary>
        /// The number of values alone picks the symbol kind, since the counts 3, 4 and 6 differ: 3
        /// builds a 3.0 symbol, 4 a bitmap symbol and 6 a font symbol. Any other count leaves
        /// mbSymbol null, so a clause with parentheses can still return null.
        /// </summary>
        public static MapBasicSymbol GetSymbolFromString(String mbSymbolString)
        {
            //MapInfo string format: Symbol(35,255,36,"MapInfo Symbols",262144,0)
            //Symbol(shape, color, size, fontname, bold, rotation)
            //3 - 3.0  symbols   - 3 items
            //6 - font symbols   - 6 items
            //4 - custom symbols - 4 items
            var arr = GetMbStyleClauseValues(mbSymbolString);
            MapBasicSymbol mbSymbol = null;

            if (arr != null)
            {
                if (arr.Length == SYMBOL30_CLAUSE_SIZE )
                {
                    mbSymbol = new MapBasic30Symbol
                    {
                        Shape = TypesUtils.GetInt(arr[0]),
                        Color = MiProColorAsRgb(arr[1]),
                        Size = TypesUtils.GetInt(arr[2]),
                        Type = MapBasicSymbolType.MapBasic
                    };
                    var mbSymb = (MapBasic30Symbol)mbSymbol;
                    // A 3.0 shape of 31 or lower is treated as no symbol, and the result is
                    // replaced by shape 32 of the MapInfo Symbols font, keeping color and size. So
                    // Symbol(35,0,12) stays a 3.0 symbol, but Symbol(31,0,12) becomes a font
                    // symbol of type FontSymbol.
                    if (mbSymb.Shape <= NULL_SHAPE_IN_MAPINFO_3_0_SYMBOLS)
                    {
                        //Map the null 3.0 symbol to the null shape of the MapInfo Symbols font
                        mbSymbol = new MapBasicFontSymbol()
                        {
                            Shape = NULL_SHAPE_IN_MAPINFO_SYMBOLS,//32 Null shape used in MapInfo symbols to draw no symbol
                            Color = mbSymb.Color,
                            Size = mbSymb.Size,
                            FontName = MapBasicFontFamily.MapInfoSymbols,
                            Border = "none",
                            Rotation = 0,
                            Type = MapBasicSymbolType.FontSymbol  
                        };
                    }
              
                }
                // The path is trimmed of quotes and spaces and URL-encoded as UTF-8, and then each
                // '+' that UrlEncode writes for a space becomes %20. A literal '+' in the path is
                // already encoded as %2B, so only spaces are affected; for example, my pin.bmp
                // becomes my%20pin.bmp.
                if (arr.Length == CUSTOMSYMBOL_CLAUSE_SIZE)
                {
                    mbSymbol = new MapBasicBitmapSymbol
                    {
                        Uri = HttpUtility.UrlEncode(arr[0].Trim(charsToTrim), Encoding.UTF8).Replace("+", "%20"),
                        Color = MiProColorAsRgb(arr[1]),
                        Size = TypesUtils.GetInt(arr[2]),
                        CustomStyle = TypesUtils.GetInt(arr[3]),
                        Type = MapBasicSymbolType.BitmapSymbol
                    };
                }
                if (arr.Length == FONTSYMBOL_CLAUSE_SIZE)
                {
                    bool bold;
                    bool shadow;
                    // The fifth value is a style bit field, not a plain bold flag; ParseEffects
                    // splits it into bold, shadow and a border kind.
                    var borderType = ParseEffects(arr[4], out bold, out shadow);

                    mbSymbol = new MapBasicFontSymbol
                    {
                        Shape = TypesUtils.GetInt(arr[0]),
                        Color = MiProColorAsRgb(arr[1]),
                        Size = TypesUtils.GetInt(arr[2]),
                        FontName = arr[3].Trim(charsToTrim),
                        Bold = bold,
                        Border = borderType,
                        DropShadow = shadow,
                        Rotation = TypesUtils.GetDouble(arr[5]),
                        Type = MapBasicSymbolType.FontSymbol
                    };
                }

                return mbSymbol;
            }
            return null;
        }

        /// <summary>
        /// Accepts four or five values, with the font name trimmed of quotes and spaces; as with
        /// the brush, a four-value clause leaves BackgroundColor null.
        /// </summary>
        public static MapBasicFont GetFontFromString(string mbFontString)
        {
            //MapInfo string format: Font("Century Gothic",1016,9,268435455[,16777215]) 
            var arr = GetMbStyleClauseValues(mbFontString);
            if (arr != null)
                if (arr.Length == FONT_CLAUSE_MINSIZE ||
                    arr.Length == FONT_CLAUSE_MAXSIZE)
                {
                    return new MapBasicFont()
                    {
                        FontName = arr[0].Trim(charsToTrim),
                        Style = TypesUtils.GetInt(arr[1]),
                        Size = TypesUtils.GetInt(arr[2]),
                        ForegroundColor = MiProColorAsRgb(arr[3]),
                        BackgroundColor = arr.Length == FONT_CLAUSE_MAXSIZE ? MiProColorAsRgb(arr[4]) : null,
                    };
                }
            return null;
        }

        /// <summary>
        /// Reads the integer as 0xRRGGBB: bits 16 to 23 give red, bits 8 to 15 give green and bits
        /// 0 to 7 give blue, and any higher bits are dropped. Example: 16744448 (0xFF8000) gives
        /// rgb(255,128,0). Surrounding spaces left by the comma split are trimmed first.
        /// </summary>
        public static string MiProColorAsRgb(string miProColorStr)
        {
            var clrVal = TypesUtils.GetInt(miProColorStr.Trim());
            var red = (clrVal >> 16) & 0xFF;
            var green = (clrVal >> 8) & 0xFF;
            var blue = (clrVal) & 0xFF;
            return $"rgb({red},{green},{blue})";
        }

        /// <summary>
        /// Halo takes priority over border when both bits are set, while bold and shadow are read
        /// independently of them. Example: 273 (bits 8, 4 and 0) returns "halo" with bold true and
        /// shadow false; 48 (bits 4 and 5) returns "border" with bold false and shadow true.
        /// </summary>
        private static string ParseEffects(string fontStyle,out bool bold, out bool shadow)
        {
            //Bit 8 halo style       -> halo = true
            //Bit 4 border style.    -> border = true
            //Bit 5 drop shadow -> shadow = true
            //Bit 0 bold  -> bold = true

            int fontStyleBits = TypesUtils.GetInt(fontStyle);
            int isHalo = (fontStyleBits >> 8) & 0x01;
            int isBorder = (fontStyleBits >> 4) & 0x01;
            bold = (fontStyleBits & 0x01) == 0x01;
            shadow = ((fontStyleBits >> 5) & 0x01) == 0x01;

            if (isHalo == 1) // halo
                return "halo";
            return isBorder == 1 ? "border" : "none";
        }

        /// <summary>
        /// Takes the text between the first '(' and the first ')' and splits it on commas without
        /// trimming, so "Pen (1, 2, 0)" gives "1", " 2" and " 0", and callers trim where they need
        /// to. Text before the '(' is ignored, so the clause name is never checked. An empty pair
        /// of brackets gives one empty value, which no parser's count accepts.
        /// </summary>
        public static string[] GetMbStyleClauseValues(string mbString)
        {
            if (!string.IsNullOrEmpty(mbString))
            {
                //parse: Font("Century Gothic",1016,9,268435455) 
                var idxOpenBrk = mbString.IndexOf('(');
                var idxCloseBrk = mbString.IndexOf(')');
                if (idxOpenBrk == -1 || idxCloseBrk == -1)
                    return null;
                return mbString.Substring(idxOpenBrk+1, idxCloseBrk - idxOpenBrk - 1)
                    .Split(',');
            }
            return null;
        }
    }
}
