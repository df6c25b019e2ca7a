/*
 * Describes a font as a name, an integer style and size, and foreground and background colour
 * strings. Its type is fixed to MapBasicFontStyle, and MapBasicTextStyle nests it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class MapBasicFontStyle : Style
    {
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public override StyleType type
        {
            get { return StyleType.MapBasicFontStyle; }
        }

        public string fontName { get; set; }
        public int style { get; set; }
        public int size { get; set; }
        public string foregroundColor { get; set; }
        public string backgroundColor { get; set; }
    }
}
