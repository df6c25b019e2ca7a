/*
 * Metadata shared by the map, layer and label source responses: created and modified dates kept as
 * strings, messages, permissions, a resource type read by enum name, and a virtual name that
 * subclasses may override.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    #region Public Classes
    [JsonObject(MemberSerialization.OptOut)]
    public class ResourceResponse
    {
        #region Public Properties

        public string createdDate { get; set; }

        public Messages[] messages { get; set; }

        public string modifiedDate { get; set; }

        public string[] permissions { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public ResourceType type { get; set; }

        public virtual string name { get; set; }

        #endregion Public Properties
    }
    #endregion Public Classes
}
