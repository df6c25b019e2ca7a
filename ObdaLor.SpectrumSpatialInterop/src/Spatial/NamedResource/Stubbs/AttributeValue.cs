/*
 * Typed attribute value with a read-only type string and a settable value string, marked for
 * opt-out JSON serialization.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs {
    [JsonObject(MemberSerialization.OptOut)]
    public interface AttributeValue {
        string type { get; }

        string value { get; set; }
    }
}
