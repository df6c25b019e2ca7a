/*
 * Limits visibility to a zoom range given as two Distance values. The type is a fixed string, and
 * a missing bound stays null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class ZoomVisibilityConstraint : IVisibilityConstraint
    {
        public string type
        {
            get { return "ZoomVisibilityConstraint"; }
        }

        public Distance maxZoom { get; set; }
        public Distance minZoom { get; set; }
    }
}
