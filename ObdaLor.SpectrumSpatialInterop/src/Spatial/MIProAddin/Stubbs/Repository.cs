/*
 * Holds the repository path of a table description, serialized as path.
 */
using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]

    public class Repository
    {
        public string path { get; set; }
    }
}
