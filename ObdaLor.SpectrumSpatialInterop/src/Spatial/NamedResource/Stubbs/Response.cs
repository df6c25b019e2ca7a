/*
 * Models a resource listing. Response is itself a Content entry with a name, type, creation date,
 * permissions and Ext, and it adds Details, whose Content array holds the child entries.
 */
using Newtonsoft.Json;
using ObdaLor.SpectrumSpatialInterop.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class Response : Content
    {
        public Details Details { get; set; }
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class Ext
    {
        public bool Leaf { get; set; }
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class Details
    {
        public Content[] Content { get; set; }
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class Content
    {
        public string Name { get; set; }
        /// <summary>
        /// Type goes through ResourceTypeConverter rather than StringEnumConverter, so its text
        /// mapping is whatever that converter defines.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ResourceTypeConverter))]
        public ObdaLor.SpectrumSpatialInterop.Spatial.Common.ResourceType Type { get; set; }
        /// <summary>
        /// Declared as a string here, while NamedConnection declares its CreatedDate as a DateTime.
        /// </summary>
        public string CreatedDate { get; set; }
        [JsonProperty(ItemConverterType = typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PermissionType[] Permissions { get; set; }

        public Ext Ext { get; set; }
    }
}
