/*
 * Holds a font-based symbol; Bold, DropShadow and Border come from the clause's style bits, and
 * Border is "halo", "border" or "none".
 */
namespace ObdaLor.MiProInterOp.ObjectInfo.Styles
{
    public class MapBasicFontSymbol : MapBasicSymbol
    {
        public int Shape { get; set; }
        public string Color { get; set; }
        public int Size { get; set; }
        public string FontName { get; set; }
        public bool Bold { get; set; }
        public string Border { get; set; }             //halo, border effects
        public bool DropShadow { get; set; }        //shadow effects
        public double Rotation { get; set; }
    }
}
