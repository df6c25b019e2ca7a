/*
 * Label layer with no table of its own. It draws on a list of named label sources, each referenced
 * only by name, and its layer type is fixed to LabelLayer.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class LabelLayerRepresentation : ILayerRepresentation
    {
        #region Public Properties

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public LayerType type => LayerType.LabelLayer;

        public bool renderable { get; set; }

        public string description { get; set; }

        public List<NamedLabelSource> labelSource { get; set; }

        #endregion Public Properties
    }
}
