/*
 * Describes an individual-value theme as a tree. The theme holds an expression, a separate
 * allOthers style, and a BinList whose bins each pair an AttributeValue with a Style and a legend
 * row override. Its type discriminator is get-only and fixed to IndividualValueTheme.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class IndividualValueTheme : Theme
    {
        #region Public Properties

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public ThemeType type => ThemeType.IndividualValueTheme;

        public BinList binList { get; set; }

        public Style allOthers { get; set; }

        /// <summary>
        /// This member is left out of the output when null, while the other null members here
        /// follow the serializer's settings.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LegendRowOverride legendRowOverride { get; set; }

        public string expression { get; set; }

        public string applyStylePart { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class BinList
    {
        #region Public Properties

        public List<Bin> bin { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class Bin
    {
        #region Public Properties

        public AttributeValue value { get; set; }

        public Style style { get; set; }

        public LegendRowOverride legendRowOverride { get; set; }

        #endregion Public Properties
    }
}
