/*
 * Describes a feature layer that references a named Table, visibility constraints, themes and a
 * label source. Its type is fixed to FeatureLayer and has no setter, so an incoming value for it
 * is never applied.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class LayerRepresentation : ILayerRepresentation
    {
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public LayerType type {
            get { return LayerType.FeatureLayer; }
        }

        public bool renderable { get; set; }
        public string description { get; set; }
        public Table table { get; set; }
        public VisibilityConstraintList visibilityConstraintList { get; set; }
        public ThemeList themeList { get; set; }
        public NamedLabelSource labelSourceRef { get; set; }
    }
}
