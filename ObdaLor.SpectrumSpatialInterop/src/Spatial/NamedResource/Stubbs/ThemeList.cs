/*
 * Theme shapes for layers. ThemeList holds themes typed as the base Theme, which carries only the
 * renderable flag and visibility constraints, and each subclass adds its own get-only type
 * discriminator. CustomRangeTheme describes range bins, each with lower and upper AttributeValue
 * bounds, a style and a legend row override, plus base and fallback styles.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class ThemeList
    {
        #region Public Properties

        /// <summary>
        /// When serializing, each element's runtime type decides which members are written. A
        /// CustomRangeTheme in this list therefore also writes type, spreadBy and its bins.
        /// </summary>
        public List<Theme> theme { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class Theme
    {
        #region Public Properties

        public bool renderable { get; set; }

        public VisibilityConstraintList visibilityConstraintList { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class CustomRangeTheme : Theme
    {
        #region Public Properties

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public ThemeType type => ThemeType.CustomRangeTheme;

        public Style style { get; set; }

        public RangeBinList rangeBinList { get; set; }

        public Style allOthers { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LegendRowOverride legendRowOverride { get; set; }

        public string expression { get; set; }

        public string applyStylePart { get; set; }

        /// <summary>
        /// This property is get-only and constant. Every custom range theme is sent with spreadBy
        /// set to NONE, and any incoming value is not kept.
        /// </summary>
        public string spreadBy => "NONE";

        public Style baseStyle { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class RangeBinList
    {
        #region Public Properties

        public List<RangeBin> rangeBin { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class RangeBin
    {
        #region Public Properties

        public AttributeValue lowerBound { get; set; }

        public AttributeValue upperBound { get; set; }

        public Style style { get; set; }

        public LegendRowOverride legendRowOverride { get; set; }

        #endregion Public Properties
    }
}
