/*
 * Pairs a double value with the uom string; ZoomVisibilityConstraint uses it for both of its
 * bounds.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class Distance
    {
        public double value { get; set; }
        public string uom { get; set; }
    }
}
