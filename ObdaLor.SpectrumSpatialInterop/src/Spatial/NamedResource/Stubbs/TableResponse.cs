/*
 * Shapes a table resource that is read back. It adds to the ResourceResponse fields a definition
 * holding connection data plus schema, table and file names. TableResponseDefinition has no
 * JsonObject attribute, which still gives the default opt-out handling.
 */
using Newtonsoft.Json;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class TableResponse : ResourceResponse
    {
        public TableResponseDefinition definition { get; set; }
    }

    public class TableResponseDefinition
    {
        public ConnectionDefinition connection { get; set; }
        public string connectionName { get; set; }
        public string connectionReference { get; set; }
        public string dataSourceId { get; set; }
        public string dataSourceName { get; set; }
        public string dataSourceType { get; set; }
        public string fileName { get; set; }
        public string schemaName { get; set; }
        public string tableName { get; set; }
        /// <summary>
        /// Unlike in TableDefinition, this property has a setter, so its value comes from the
        /// input.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ResourceType namedResourceType { get; set; }
        public bool readOnly { get; set; }
        [JsonProperty(PropertyName = "volatile")]
        public bool Volatile { get; set; }
    }
}
