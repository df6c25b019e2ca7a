/*
 * Holds a parsed font clause: name, style number, size, and foreground and optional background rgb
 * colors.
 */
namespace ObdaLor.MiProInterOp.ObjectInfo.Styles
{
    public class MapBasicFont
    {
        public string FontName { get; set; }
        public int Style { get; set; }
        public int Size { get; set; }
        public string ForegroundColor { get; set; }
        public string BackgroundColor { get; set; }
    }
}
