/*
 * Wraps a layer with its resource type. Because layer is interface-typed, writing emits whatever
 * properties the runtime object has.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class LayerDefinition : IResourceDefinition
    {
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public ResourceType namedResourceType { get; set; }
        public ILayerRepresentation layer { get; set; }
    }
}
