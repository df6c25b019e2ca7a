/*
 * Extends TableDefinition with a fileName, keeping the fixed NamedTable type and the connection
 * fields.
 */
using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class TabFileTableDefinition : TableDefinition
    {
        public string fileName { get; set; }
    }
}
