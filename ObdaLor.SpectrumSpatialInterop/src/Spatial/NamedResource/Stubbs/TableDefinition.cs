/*
 * Describes a named table by its connection name, reference or inline ConnectionDefinition, its
 * data source identifiers, and readOnly and volatile flags. Its namedResourceType is fixed to
 * NamedTable.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class TableDefinition : IResourceDefinition
    {
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public ResourceType namedResourceType {
            get { return ResourceType.NamedTable; }
        }

        public string connectionName { get; set; }
        public string connectionReference { get; set; }
        public ConnectionDefinition connectionDefinition { get; set; }
        public string dataSourceId { get; set; }
        public string dataSourceType { get; set; }
        public string dataSourceName { get; set; }
        public bool readOnly { get; set; }
        /// <summary>
        /// Maps the property to the JSON key volatile; the C# name differs because volatile is a
        /// keyword.
        /// </summary>
        [JsonProperty(PropertyName = "volatile")]
        public bool Volatile { get; set; }
    }
}
