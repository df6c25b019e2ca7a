using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    /// <summary>
    /// GraduatedSymbolLayerDefinition representation for rest communication with a SpectrumSpatial Server
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class GraduatedSymbolLayerRepresentation : ILayerRepresentation
    {
        /// <summary>
        /// Type of Layer definition
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public LayerType type
        {
            // This is fixed and read-only, so the serialized type is always GraduatedSymbolLayer.
            get { return LayerType.GraduatedSymbolLayer; }
        }

        /// <summary>
        /// True if this layerDefinition is visible   
        /// </summary>
        public bool renderable
        {
            get;
            set;
        }
        /// <summary>
         /// Description of this layerDefinition   
         /// </summary>
        public string description
        {
            get;
            set;
        }
        /// <summary>
         /// Table to be displayed in this layerDefinition   
         /// </summary>
        public Table table
        {
            get;
            set;
        }
        /// <summary>
         /// Scale constraints that control the visibility of this layerDefinition
         /// </summary>
        public VisibilityConstraintList visibilityConstraintList
        {
            get;
            set;
        }
        /// <summary>
         /// Style to use for symbols representing positive values  
         /// </summary>
        public Style positiveSymbol
        {
            get;
            set;
        }
        /// <summary>
         /// Color and style to use for symbols representing negative values 
         /// </summary>
        public Style negativeSymbol
        {
            get;
            set;
        }
        /// <summary>
         /// A SpatialExpression along with the valueExpression that returns the geometry for each symbol
         /// </summary>
        public string spatialExpression
        {
            // This is used together with valueExpression. One supplies the geometry and the other
            // the value for each symbol.
            get;
            set;
        }
        /// <summary>
         /// A SpatialExpression along with the spatialExpression that returns the value for each symbol
         /// </summary>
        public string valueExpression
        {
            get;
            set;
        }
        /// <summary>
         /// A fixed value to control the size of symbols
         /// </summary>
        public double valueAtSize
        {
            // This is a double, so it is written as 0 when unset.
            get;
            set;
        }
        /// <summary>
         /// Value to be ignored during attribute evaluation of a symbol
         /// </summary>
        public double ignoredValue
        {
            // This defaults to 0 when unset, so a zero value is ignored unless this is changed.
            get;
            set;
        }
        /// <summary>
         /// whether to show the positive symbol
         /// </summary>
        public bool showPositiveSymbol
        {
            // Both show flags default to false, so neither symbol is shown unless set.
            get;
            set;
        }
        /// <summary>
         /// whether to show the negative symbol
         /// </summary>
        public bool showNegativeSymbol
        {
            get;
            set;
        }
        /// <summary>
         /// The value to be used to render this layer.
         /// </summary>
        public BaseSize symbolBaseSize
        {
            get;
            set;
        }
        /// <summary>
         /// Flow or Proportional
         /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public GraduationMethod graduationMethod
        {
            // This is written by name through StringEnumConverter.
            get;
            set;
        }

        /// <summary>
        /// A list of repesenations for a particular legend row.
        /// </summary>
        public LegendRowOverrideList legendRowOverrideList
        {
            get;
            set; 
        }
    }

    /// <summary>
    /// Represents a base size of a graduted symbol layer.
    /// </summary>
    public class BaseSize
    {
        /// <summary>
        /// The base map scale at 72 DPI (DPTS), BASE scale, the starting scale to image symbols.
        /// </summary>
        public double mapScale { get; set; }

        /// <summary>
        /// if useScale is off, the GSL symbol values will be scaled to image size symbol at the current map scale, 
        /// and retain sizes of the image symbols when zooming in or out.
        /// </summary>
        public bool useScale { get; set; }
    }
}
