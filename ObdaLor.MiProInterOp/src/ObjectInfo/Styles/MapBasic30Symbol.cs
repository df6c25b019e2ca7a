/*
 * Holds a 3.0 symbol's shape number, rgb color text and size.
 */
namespace ObdaLor.MiProInterOp.ObjectInfo.Styles
{
    public class MapBasic30Symbol : MapBasicSymbol
    {
        public int Shape { get; set; }
        public string Color { get; set; }
        public int Size { get; set; }
    }
}
