/*
 * Reads a server error reply into a ServerError and returns an object even when message or type
 * has an unexpected shape. Writing is not supported.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObdaLor.Common.Properties;
using ObdaLor.SpectrumSpatialInterop.Spectrum.Stubbs;

namespace ObdaLor.SpectrumSpatialInterop.Json
{
    internal class ServerErrorConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var jsonObject = JObject.Load(reader);

            var returnedObject = new ServerError();

            try
            {
                // Get error message
                var message = (string)jsonObject["message"];
                var type = (string)jsonObject["type"];
                // A missing, null or empty message becomes Resources.UnknownError; type is kept as
                // given and may be null.
                returnedObject.message = string.IsNullOrEmpty(message) ? Resources.UnknownError : message;
                returnedObject.type = type;
            }
            catch (Exception)
            {
                // Reached when a field cannot be cast to a string, for example when message is a
                // nested object. The whole JSON text then becomes the message, and type stays
                // unset.
                returnedObject.message = jsonObject.ToString();
            }

            return returnedObject;
        }

        public override bool CanConvert(Type objectType)
        {
            return (objectType == typeof(ServerError));
        }
    }
}
