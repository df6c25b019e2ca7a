/*
 * Describes a map by version, name and an ordered list of named layers. Each NamedLayer points at
 * a named table through namedTableRef and always writes its type as NamedLayer.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class MapDescription
    {
        #region Public Properties
        public string version { get; set; }

        public string name { get; set; }

        public List<NamedLayer> layers { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class NamedLayer
    {
        #region Public Properties

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public LayerType type => LayerType.NamedLayer;

        public string description { get; set; }

        /// <summary>
        /// This is a plain bool, so an omitted renderable reads as false.
        /// </summary>
        public bool renderable { get; set; }

        public string namedTableRef { get; set; }

        public string name { get; set; }

        #endregion Public Properties
    }
}
