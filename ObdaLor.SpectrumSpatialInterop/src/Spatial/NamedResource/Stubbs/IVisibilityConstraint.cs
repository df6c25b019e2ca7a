/*
 * Visibility constraint contract with just a read-only type string, marked for opt-out JSON
 * serialization.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs {
    [JsonObject(MemberSerialization.OptOut)]
    public interface IVisibilityConstraint {

        string type { get; } 
    }
}
