using ObdaLor.SpectrumSpatialInterop.Json;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    /// <summary>
    /// A class to represent a found search from servers.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class SearchResponse
    {
        /// <summary>
        /// The resource type of the search response.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public ResourceType type { get; set; }

        /// <summary>
        /// The path of the search response.
        /// </summary>
        public string name { get; set; }
    }
}
