/*
 * References a named table by name only. Type is always written as NamedTable and cannot be set.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class Table
    {
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public ResourceType type {
            get { return ResourceType.NamedTable; }
        }

        public string name { get; set; }
    }
}
