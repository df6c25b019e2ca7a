/*
 * Connection part of a table description; OptOut serializes every public property, and type is
 * written as its enum name through StringEnumConverter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class Connection
    {
        public string name { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public BrowseConnectionType type { get; set; }
        public string filePath { get; set; }
    }
}
