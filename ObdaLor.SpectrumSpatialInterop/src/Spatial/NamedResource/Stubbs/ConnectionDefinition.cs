/*
 * Abstract base for named-connection definitions. Each subclass serializes a fixed resource type
 * of NamedConnection together with its name and its connection type, and both enums are written by
 * name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public abstract class ConnectionDefinition : IResourceDefinition
    {

        protected ConnectionDefinition()
        {

        }

        #region Public Properties

        /// <summary>
        /// This property is get-only, so it is written on output but no incoming value can change
        /// it.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public ResourceType namedResourceType => ResourceType.NamedConnection;

        public string name { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public BrowseConnectionType connectionType { get; set; }

        #endregion Public Properties
    }
}
