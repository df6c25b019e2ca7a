/*
 * Reads a JSON array into a List<IVisibilityConstraint>, choosing the concrete class for each
 * element by which key the element carries. Writing hands the list straight back to the
 * serializer.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

namespace ObdaLor.SpectrumSpatialInterop.Json
{
    internal class ListVisibilityConstraintConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var listJsonObjects = JArray.Load(reader);

            var returnedObject = new List<IVisibilityConstraint>();

            foreach (var jsonItem in listJsonObjects)
            {

                // A key that is present with a JSON null still counts, because the indexer returns
                // a null token rather than C# null. An element with both keys yields two entries,
                // and an element with neither key is dropped.
                if (jsonItem["maxZoom"] != null)
                {
                    // Each element is re-parsed from its text using default JsonConvert settings,
                    // not the serializer that was passed in.
                    var zoomVisibilityConstraint = JsonConvert.DeserializeObject<ZoomVisibilityConstraint>(jsonItem.ToString());
                    returnedObject.Add(zoomVisibilityConstraint);
                }

                if (jsonItem["maxScale"] != null)
                { 
                    var scaleVisibilityConstraint = JsonConvert.DeserializeObject<ScaleVisibilityConstraint>(jsonItem.ToString());
                    returnedObject.Add(scaleVisibilityConstraint);
                }
            }

            return returnedObject;
        }

        public override bool CanConvert(Type objectType)
        {
            return (objectType == typeof(List<IVisibilityConstraint>));
        }
    }
}
