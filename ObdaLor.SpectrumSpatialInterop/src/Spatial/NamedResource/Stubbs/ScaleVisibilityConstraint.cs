/*
 * Limits visibility to a scale range. The type is a fixed string literal rather than an enum, and
 * maxScale and minScale default to 0 when they are absent.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class ScaleVisibilityConstraint : IVisibilityConstraint
    {
        public string type
        {
            get { return "ScaleVisibilityConstraint"; }
        }

        public double maxScale { get; set; }
        public double minScale { get; set; }
    }
}
