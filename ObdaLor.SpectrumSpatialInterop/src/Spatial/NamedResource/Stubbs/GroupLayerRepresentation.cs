using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using System.Collections.Generic;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    /// <summary>
    /// Represents a group representation
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class GroupLayerRepresentation : ILayerRepresentation
    {
        /// <summary>
        /// Type of Layer definition
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public LayerType type
        {
            // This is fixed and read-only, so the type is always GroupLayer.
            get { return LayerType.GroupLayer; }
        }
        /// <summary>
         /// Whether this layer can be displayed
         /// </summary>
        public bool renderable
        {
            get;
            set;
        }
        /// <summary>
         /// Description of this layer 
         /// </summary>
        public string description
        {
            get;
            set;
        }
        /// <summary>
         /// Descriptions of named layers contained in this folder 
         /// </summary>
        public List<NamedLayer> layer
        {
            // Entries with an empty namedTableRef are treated by NamedResourceHelper as nested
            // groups and described recursively.
            get;
            set;
        }
    }
}
