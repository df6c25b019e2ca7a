/*
 * Wraps a MapBasicFontStyle in a text style whose type is fixed to MapBasicTextStyle. Composite
 * JSON therefore nests textStyle, then mapBasicFontStyle.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class MapBasicTextStyle : Style
    {
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public override StyleType type
        {
            get { return StyleType.MapBasicTextStyle; }
        }

        public MapBasicFontStyle mapBasicFontStyle { get; set; }
    }
}
