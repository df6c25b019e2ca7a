/*
 * Shapes for reading a label source resource back. The response carries the shared metadata from
 * ResourceResponse plus a definition holding the table, visibility constraints and label
 * properties. Unlike LabelProperties, most label settings here are non-nullable. A field missing
 * from the JSON therefore reads as 0, false or the enum's zero value instead of null. Only
 * labelRelativeOrientation stays nullable.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    #region Public Classes
    [JsonObject(MemberSerialization.OptOut)]
    public class LabelSourceResponse : ResourceResponse
    {
        #region Public Properties

        public LabelSourceResponseDefinition definition { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class LabelSourceResponseDefinition
    {
        #region Public Properties

        public bool renderable { get; set; }

        public string name { get; set; }

        public Table table { get; set; }

        public VisibilityConstraintList visibilityConstraintList { get; set; }

        public LabelPropertiesResponseDefinition labelProperties { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class LabelPropertiesResponseDefinition
    {
        #region Public Properties

        /// <summary>
        /// The style here is read through StyleResponseDefinition, which keeps only the MapBasic
        /// font style, and not through the request-side Style type.
        /// </summary>
        public StyleResponseDefinition style { get; set; }

        public Angle angle { get; set; }

        public string expression { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public HorizontalAlignment horizontalAlignment { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public VerticalAlignment verticalAlignment { get; set; }

        /// <summary>
        /// These names are Pascal-cased, yet a JSON key such as xOffset still binds, because
        /// Newtonsoft matches member names case-insensitively when reading. When serialized again,
        /// the key is written as XOffset.
        /// </summary>
        public double XOffset { get; set; }

        public double YOffset { get; set; }

        public bool allowOverlap { get; set; }

        public bool allowOutOfView { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public AllowDuplicate allowDuplicate { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public RecalculationType recalculationType { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public LabelRelativeOrientationType? labelRelativeOrientation { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public Justification justification { get; set; }

        public Point referenceGeometry { get; set; }

        public double translucencyFactor { get; set; }

        #endregion Public Properties
    }

    #endregion Public Classes
}
