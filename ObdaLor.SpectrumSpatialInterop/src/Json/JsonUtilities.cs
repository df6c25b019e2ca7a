/*
 * Supplies serializer settings that omit null-valued members, with a new settings object returned
 * on each call.
 */
using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Json
{
    public class JsonUtilities
    {
        public static JsonSerializerSettings IgnoreNullSerializationSettings()
        {
            return new JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Ignore,
            };
        }
    }
}
