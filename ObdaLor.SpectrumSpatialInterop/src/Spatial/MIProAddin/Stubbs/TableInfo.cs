/*
 * Groups the connection, table and repository stubs, serialized as nested JSON objects under those
 * property names.
 */
using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class TableInfo
    {
        public Connection connection { get; set; }
        public NamedTable table { get; set; }
        public Repository repository { get; set; }
    }
}
