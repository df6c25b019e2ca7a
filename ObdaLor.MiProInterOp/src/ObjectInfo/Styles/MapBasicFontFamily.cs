/*
 * Names the symbol font that null 3.0 symbols are mapped onto.
 */
namespace ObdaLor.MiProInterOp.ObjectInfo.Styles
{
    public class MapBasicFontFamily
    {
        public static string MapInfoSymbols => @"MapInfo Symbols" ;
    }
}
