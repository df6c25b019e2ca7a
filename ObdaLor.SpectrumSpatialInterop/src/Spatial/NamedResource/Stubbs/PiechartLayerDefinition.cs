/*
 * Pie chart layer definition with a fixed PieLayer type. A table supplies the data, a category
 * list pairs each expression with a style and description, and the diameter, graduation and base
 * size settings describe sizing. Every enum serializes by name. All numeric and bool members are
 * non-nullable, so an unset one is sent as 0 or false instead of being left out by null handling.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class PiechartLayerDefinition : ILayerRepresentation
    {
        #region Public Properties

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public LayerType type => LayerType.PieLayer;

        public bool renderable { get; set; }

        public string description { get; set; }

        public Table table { get; set; }

        public CategoryList categoryList { get; set; }

        public VisibilityConstraintList visibilityConstraintList { get; set; }

        public Distance diameter { get; set; }

        public double opacity { get; set; }

        public Graduation graduation { get; set; }

        public BaseSize pieBaseSize { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public WedgeRenderDirection wedgeRenderDirection { get; set; }

        /// <summary>
        /// This is a bare double with no unit attached, unlike the Angle type, which carries its
        /// own unit.
        /// </summary>
        public double startAngle { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public PieChartType chartType { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public ChartEffectType chartEffectType { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public HorizontalAlignment horizontalAlignment { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public VerticalAlignment verticalAlignment { get; set; }

        /// <summary>
        /// A plain flag sent alongside the graduation object; nothing here ties the two together.
        /// </summary>
        public bool graduated { get; set; }

        public LegendRowOverrideList legendRowOverrideList { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class CategoryList
    {
        #region Public Properties

        public List<Category> category { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class Category
    {
        #region Public Properties

        public Style style { get; set; }

        public string expression { get; set; }

        public string description { get; set; }

        /// <summary>
        /// This is a plain bool, so a category without applyStyle in the JSON reads as false.
        /// </summary>
        public bool applyStyle { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class Graduation
    {
        #region Public Properties

        /// <summary>
        /// Used together with graduationMethod. Nothing here checks that the value is positive, so
        /// 0 or a negative number passes through unchanged.
        /// </summary>
        public double valueAtSize { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public GraduationMethod graduationMethod { get; set; }

        #endregion Public Properties
    }
}
