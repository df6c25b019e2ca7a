/*
 * Carries a MapBasic area style as JSON by pairing a pen with a brush. The brush holds an integer
 * pattern and two colour strings, and the type property is fixed to MapBasicAreaStyle.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class SSMapBasicBrush
    {
        public int pattern { get; set; }
        public string foregroundColor { get; set; }
        public string backgroundColor { get; set; }
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class AreaStyle : Style
    {
        /// <summary>
        /// There is no setter, so the value is written out as the enum name and any incoming type
        /// value is ignored on read.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public override StyleType type
        {
            get { return StyleType.MapBasicAreaStyle; }
        }

        public SSMapBasicPen mapBasicPen { get; set; }
        public SSMapBasicBrush mapBasicBrush { get; set; }
    }
}
