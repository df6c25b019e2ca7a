/*
 * Holds a point style whose symbol is the abstract SSMapBasicSymbol, so writing emits the concrete
 * symbol's own properties and type. The style's own type is fixed to MapBasicPointStyle.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class PointStyle : Style
    {
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public override StyleType type
        {
            get { return StyleType.MapBasicPointStyle;}
        }

        public SSMapBasicSymbol mapBasicSymbol { get; set; }
    }
}
