/*
 * Defines SSMapBasicPen, which both LineStyle and AreaStyle use. LineStyle wraps one pen and
 * always reports MapBasicLineStyle as its type.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class SSMapBasicPen
    {
        public int width { get; set; }
        public int pattern { get; set; }
        public string color { get; set; }
        /// <summary>
        /// Written as the MapBasicPenUnit name. On read, the text must match one of that enum's
        /// names or conversion fails.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public MapBasicPenUnit unit { get; set; }
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class LineStyle : Style
    {
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public override StyleType type
        {
            get { return StyleType.MapBasicLineStyle; }
        }

        public SSMapBasicPen mapBasicPen { get; set; }
    }
}
