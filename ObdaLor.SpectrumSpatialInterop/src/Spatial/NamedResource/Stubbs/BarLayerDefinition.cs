using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using System.Collections.Generic;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    /// <summary>
    /// BarLayerDefinition representation for rest communication with a SpectrumSpatial Server
    /// </summary>
    public class BarLayerDefinition : ILayerRepresentation
    {
        /// <summary>
        /// Type of Layer definition
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public LayerType type
        {
            // This is fixed and read-only, so the serialized type is always BarLayer regardless of
            // other settings.
            get { return LayerType.BarLayer; }
        }
        /// <summary>
        /// True if this layerDefinition is visible   
        /// </summary>
        public bool renderable
        {
            // This is a non-nullable bool, so it is always written and defaults to false when
            // never set.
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
        /// List of Categories controlling the visibility of this layerDefinition
        /// </summary>
        public CategoryList categoryList
        {
            get;
            set;
        }
        /// <summary>
        /// Value Ranges that these graduation definition represents
        /// </summary>
        public Graduation graduation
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
        /// Color and Style to use for the outline of the BarLayerDefinition   
        /// </summary>
        public Style border
        {
            get;
            set;
        }
        /// <summary>
        /// Size of the base bar chart when at the base map scale.
        /// </summary>
        public BaseSize barBaseSize
        {
            get;
            set;
        }
        /// <summary>
        /// Transparency for this layerDefinition
        /// </summary>
        public double opacity
        {
            // Nothing here clamps the value. An unset opacity serializes as 0.
            get;
            set;
        }
        /// <summary>
        /// Independent Scaling of each chart based on the maximum value for each chart
        /// </summary>
        public bool independentScale
        {
            // This defaults to false when unset and is always serialized.
            get;
            set;
        }
        /// <summary>
        /// Variable Size of the charts based on the total value for each chart
        /// </summary>
        public bool graduated
        {
            get;
            set;
        }
        /// <summary>
        /// Width of the chart in screen inches
        /// </summary>
        public Distance chartWidth
        {
            get;
            set;
        }
        /// <summary>
        /// Height of the chart in screen inches
        /// </summary>
        public Distance chartHeight
        {
            get;
            set;
        }
        /// <summary>
        /// vertical alignment of the placement of the chart
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public VerticalAlignment verticalAlignment
        {
            // Enums are written by name through StringEnumConverter, so renaming a member changes
            // the JSON.
            get;
            set;
        }
        /// <summary>
        /// horizontal alignment of the placement of the chart.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public HorizontalAlignment horizontalAlignment
        {
            get;
            set;
        }
        /// <summary>
        /// Chart Type
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public BarChartType chartType
        {
            // This is written by name, so renaming an enum member changes the value sent.
            get;
            set;
        }
        /// <summary>
        /// Type of effect to apply to this chart: Block, Cone, Tube or None.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public ChartEffectType chartEffectType
        {
            get;
            set;
        }
        /// <summary>
        /// A list of repesenations for a particular legend row.
        /// </summary>
        public LegendRowOverrideList legendRowOverrideList
        {
            // This is null unless set, and it is then serialized as null under default settings.
            get;
            set;
        }

    }
}
