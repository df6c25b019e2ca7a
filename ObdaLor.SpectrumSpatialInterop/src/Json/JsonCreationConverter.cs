/*
 * Base for converters that pick a concrete class from the JSON itself. ReadJson loads the object,
 * lets the subclass's Create supply an instance, and then populates that instance from the same
 * JObject. WriteJson emits the runtime type name under "type", followed by every readable public
 * property that is not null.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ObdaLor.SpectrumSpatialInterop.Json
{
    public abstract class JsonCreationConverter<T> : JsonConverter
    {
        protected abstract T Create(Type objectType, JObject jObject);

        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var jObject = JObject.Load(reader);
            var target = Create(objectType, jObject);
            serializer.Populate(jObject.CreateReader(), target);
            return target;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var jObject = new JObject();

            var type = value.GetType();

            // Property names come from reflection, so JsonProperty renames are not applied here. A
            // property literally named type would collide with this key, because JObject.Add
            // throws on a duplicate name.
            jObject.Add("type", type.Name);

            foreach (var prop in type.GetProperties())
            {
                if (!prop.CanRead)
                    continue;

                var propVal = prop.GetValue(value, null);
                if (propVal != null)
                    jObject.Add(prop.Name, JToken.FromObject(propVal, serializer));
            }

            jObject.WriteTo(writer);
        }
    }
}
