/*
 * Base of the three symbol kinds; XmlInclude lets XmlSerializer write and read each derived class
 * through this base type.
 */
using System.Xml.Serialization;

namespace ObdaLor.MiProInterOp.ObjectInfo.Styles
{
    [XmlInclude(typeof(MapBasicFontSymbol))]
    [XmlInclude(typeof(MapBasic30Symbol))]
    [XmlInclude(typeof(MapBasicBitmapSymbol))]
    public abstract class MapBasicSymbol
    {
        public MapBasicSymbolType Type { get; set; }
    }
}
