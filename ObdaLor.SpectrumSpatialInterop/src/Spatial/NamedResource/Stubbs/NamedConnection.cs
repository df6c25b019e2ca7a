/*
 * Models a named connection resource. It holds timestamps, a name, permissions, a resource type,
 * optional Messages, and an optional Definition that DefinitionConverter resolves to its subclass
 * on read.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;


namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class NamedConnection
    {
        public DateTime CreatedDate { get; set; }
        /// <summary>
        /// A null Definition is left out of the JSON instead of being written as null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Definition Definition { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Messages[] Messages { get; set; }
        public DateTime ModifiedDate { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Each array element is converted on its own to and from its enum name.
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(StringEnumConverter))]
        public PermissionType[] Permissions { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public ResourceType Type { get; set; }
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class Messages
    {
        /// <summary>
        /// Messages uses public fields, which OptOut serializes just like properties.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public MessageType type;
        public string code;
    }
}
