/*
 * A theme carrying one MapBasicCompositeStyle. Its type is fixed to OverrideTheme and, having no
 * setter, is written out but never read back.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class StyleOverrideTheme : Theme
    {
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public ThemeType type
        {
            get { return ThemeType.OverrideTheme; }
        }

        public MapBasicCompositeStyle style { get; set; }
    }
}
