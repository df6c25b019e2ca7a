/*
 * Holds a bitmap symbol's URL-encoded image path, rgb color, size and custom style value.
 */
namespace ObdaLor.MiProInterOp.ObjectInfo.Styles
{
    public class MapBasicBitmapSymbol : MapBasicSymbol
    {
        public string Uri { get; set; }
        public string Color { get; set; }
        public int Size { get; set; }
        public int CustomStyle { get; set; }
    }
}
