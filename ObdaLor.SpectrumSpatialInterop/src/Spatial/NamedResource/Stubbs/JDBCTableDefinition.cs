/*
 * Table definition for a table reached by schema and table name. It also carries the names of x
 * and y attributes, a spatial reference name and style references, all serialized as plain
 * strings.
 */
using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class JDBCTableDefinition : TableDefinition
    {
        #region Public Properties

        public string tableName { get; set; }

        public string schemaName { get; set; }

        public string xAttribute { get; set; }

        public string yAttribute { get; set; }

        public string srsName { get; set; }

        public string styleReference { get; set; }

        public string styleAttribute { get; set; }

        #endregion Public Properties
    }
}
