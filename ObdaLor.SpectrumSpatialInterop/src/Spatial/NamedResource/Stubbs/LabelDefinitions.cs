/*
 * Label building blocks: a reference to a named label source by name, a list of label themes, and
 * a label override theme that adds label properties to the base label theme. Each type
 * discriminator is get-only and written as its enum name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    #region Public Classes

    [JsonObject(MemberSerialization.OptOut)]
    public class NamedLabelSource
    {
        #region Public Properties

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public ResourceType type => ResourceType.NamedFeatureLabelSource;

        public string name { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class LabelThemeList
    {
        #region Public Properties

        /// <summary>
        /// The list is declared with the base LabelTheme, but the serializer uses each element's
        /// runtime type. A LabelOverrideTheme placed here therefore also writes its type and
        /// labelProperties.
        /// </summary>
        public List<LabelTheme> labelTheme { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class LabelTheme
    {
        #region Public Properties

        public VisibilityConstraintList visibilityConstraintList { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class LabelOverrideTheme : LabelTheme
    {
        #region Public Properties

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public ThemeType type => ThemeType.LabelOverrideTheme;

        public LabelProperties labelProperties { get; set; }

        #endregion Public Properties
    }

    #endregion
}
