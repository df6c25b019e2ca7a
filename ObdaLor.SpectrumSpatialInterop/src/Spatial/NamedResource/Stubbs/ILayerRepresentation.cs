using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs {
    /// <summary>
    /// With OptOut, Json.NET serialises every public member of an implementation unless it is
    /// marked JsonIgnore.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public interface ILayerRepresentation {

	    /// <summary>
	    /// Obtain whether the layer representation is renderable at a particular scale.
	    /// </summary>
	    /// <value>
	    /// The renderable flag for the representation at the current scale.
	    /// </value>
        bool renderable { get; set; }

        /// <summary>
        /// ILayerRepresentation type
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        LayerType type { get; } 

		/// <summary>
		/// Gets or sets a long description of this ILayerRepresentation. Used for documentation.
		/// </summary>
		/// <returns>
		/// The representation description.
		/// </returns>
        string description { get; set; }
	}
}
