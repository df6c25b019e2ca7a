/*
 * Holds the visibility constraints. Because elements are typed by interface, the list is read and
 * written through ListVisibilityConstraintConverter instead of the default handling.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class VisibilityConstraintList
    {
        [JsonConverter(typeof(ListVisibilityConstraintConverter))]
        public List<IVisibilityConstraint> visibilityConstraint { get; set; }
    }
}
