/*
 * Dot-density theme placed in a theme list. On top of Theme's renderable flag and visibility
 * constraints, it adds an expression, the value each dot stands for, the dot style and a legend
 * row override, and its type is fixed to DotDensityTheme.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    #region Public Classes

    [JsonObject(MemberSerialization.OptOut)]
    public class DotDensityTheme : Theme
    {
        #region Public Properties

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public ThemeType type => ThemeType.DotDensityTheme;

        public string expression { get; set; }

        public double valuePerDot { get; set; }

        public Style pointStyle { get; set; }

        public LegendRowOverride legendRowOverride { get; set; }

        #endregion Public Properties
    }

    #endregion Public Classes
}
