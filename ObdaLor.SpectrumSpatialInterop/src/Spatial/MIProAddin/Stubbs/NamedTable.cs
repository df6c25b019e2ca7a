/*
 * Table part of the same description: alias, file name and a SpatialTableType written as its
 * lowercase enum name, for example "tab".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class NamedTable
    {
        public string alias { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public SpatialTableType type { get; set; }
        public string fileName { get; set; }
    }
}
