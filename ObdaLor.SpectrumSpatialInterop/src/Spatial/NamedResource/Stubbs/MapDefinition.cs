/*
 * Map resource definition. A MapRepresentation pairs the map description with a view given by
 * zoom, center, width and height.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class MapDefinition : IResourceDefinition
    {
        #region Public Properties

        [JsonProperty]
        public MapRepresentation map { get; set; }

        /// <summary>
        /// Unlike in ConnectionDefinition, the resource type here is settable rather than fixed, so
        /// the caller has to set it. If left unset, it serializes as the enum's zero value.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ResourceType namedResourceType { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class MapRepresentation
    {
        #region Public Properties

        public MapDescription mapDescription { get; set; }

        public ViewDescription viewDescription { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class ViewDescription
    {
        #region Public Properties

        public Distance zoom { get; set; }

        public Point center { get; set; }

        public int width { get; set; }

        public int height { get; set; }

        #endregion Public Properties
    }
}
