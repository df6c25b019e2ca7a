/*
 * Describes one node of a browse tree. Children holds nodes of this same type, so a nested JSON
 * tree deserializes recursively in one pass.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class BrowseConnection
    {
        public string Path { get; set; }
        /// <summary>
        /// Written and read as the enum name rather than its number.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public BrowseConnectionType Type { get; set; }
        public bool Leaf { get; set; }
        public BrowseConnection[] Children { get; set; }
    }
}
