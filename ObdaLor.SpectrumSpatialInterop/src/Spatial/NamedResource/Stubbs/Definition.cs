/*
 * Models named connection definitions as a small class family. Because Definition carries
 * DefinitionConverter, reading JSON into Definition first inspects the raw object. The converter
 * then hands an empty FileDefinition, JdbcDefinition or FdoDefinition to its base converter, and
 * the JDBC variant nests DriverProperties.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;


namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    [JsonConverter(typeof(DefinitionConverter))]
    public abstract class Definition
    {
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public BrowseConnectionType ConnectionType { get; set; }
        public string Name { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public ObdaLor.SpectrumSpatialInterop.Spatial.Common.ResourceType NamedResourceType { get; set; }

        /// <summary>
        /// Nested without a modifier, so it is private to Definition. Create sees only the target
        /// type and the already parsed JObject.
        /// </summary>
        class DefinitionConverter : ObdaLor.SpectrumSpatialInterop.Json.JsonCreationConverter<Definition>
        {
            protected override Definition Create(Type objectType, JObject jObject)
            {
                // Compares the raw connectionType value case-sensitively. For example, "file"
                // gives FileDefinition and "jdbc" gives JdbcDefinition, while any other string,
                // such as "File" or "fdo", falls through to FdoDefinition.
                if (jObject.Value<string>("connectionType").Equals("file"))
                {
                    return new FileDefinition();
                }
                if (jObject.Value<string>("connectionType").Equals("jdbc")) {
                    return new JdbcDefinition();
                }
                return new FdoDefinition();
            }
        }
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class FdoDefinition : Definition 
    {
        public string ConnectionString { get; set; }
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class FileDefinition : Definition 
    {
        public string FilePath { get; set; }
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class JdbcDefinition : Definition {
        public string DbType { get; set; }
        public string JdbcUrl { get; set; }
        /// <summary>
        /// Nested object that carries the User value.
        /// </summary>
        public DriverProperties DriverProperties { get; set; }
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class DriverProperties
    {
        public string User { get; set; }
    }
}
