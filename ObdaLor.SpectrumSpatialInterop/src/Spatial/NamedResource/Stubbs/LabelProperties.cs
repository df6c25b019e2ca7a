/*
 * Label settings sent to the server. Every scalar and enum is nullable, so a caller can leave any
 * setting unset, and the enums serialize by name. LabelPropertiesResponseDefinition holds the same
 * fields for reading responses back.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    #region Public Classes

    [JsonObject(MemberSerialization.OptOut)]
    public class LabelProperties
    {
        #region Public Properties

        public Style style { get; set; }

        public Angle angle { get; set; }

        public string expression { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public HorizontalAlignment? horizontalAlignment { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public VerticalAlignment? verticalAlignment { get; set; }

        /// <summary>
        /// Null here means unset, which is different from an offset of 0. Whether a null is written
        /// out or dropped depends on the serializer settings.
        /// </summary>
        public double? xOffset { get; set; }

        public double? yOffset { get; set; }

        public bool? allowOverlap { get; set; }

        public bool? allowOutOfView { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public AllowDuplicate? allowDuplicate { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public RecalculationType? recalculationType { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public LabelRelativeOrientationType? labelRelativeOrientation { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public Justification? justification { get; set; }

        public Point referenceGeometry { get; set; }

        /// <summary>
        /// Leave this null to keep the server's setting. No range is checked here, so any double is
        /// passed through.
        /// </summary>
        public double? translucencyFactor { get; set; }

        #endregion Public Properties
    }

    #endregion Public Classes
}
