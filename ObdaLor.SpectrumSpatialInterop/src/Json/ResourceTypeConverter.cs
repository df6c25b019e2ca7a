using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Json
{
    /// <summary>
    /// A JSON Converter that ignores value if cannot be parsed as a <see cref="ResourceType"/> value.
    /// </summary>
    public class ResourceTypeConverter : StringEnumConverter
    {
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            try
            {
                return base.ReadJson(reader, objectType, existingValue, serializer);
            }
            catch (Exception)
            {
                // Assumes objectType is ResourceType; another enum without a None member would
                // throw here.
                return Enum.Parse(objectType, ResourceType.None.ToString());
            }
        }
    }
}
