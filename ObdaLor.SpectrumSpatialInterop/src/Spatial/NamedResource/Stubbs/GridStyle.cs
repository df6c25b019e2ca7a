/*
 * Carries a MapBasic grid style with its type fixed to MapBasicGridStyle. It holds display
 * adjustments as strings, flags for gray scale, hillshade and null transparency, a null colour,
 * and one InflectionList entry of colour, value and name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class InflectionList
    {
        public string color { get; set; }
        public string value { get; set; }
        public string name { get; set; }
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class GridStyle : Style
    {
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public override StyleType type
        {
            get { return StyleType.MapBasicGridStyle; }
        }

        /// <summary>
        /// Opacity, brightness and contrast are strings, so their text passes through unchanged
        /// with no numeric range check.
        /// </summary>
        public string opacity { get; set; }
        public string brightness { get; set; }
        public string contrast { get; set; }
        public bool isGrayScale { get; set; }
        public bool showHillshade { get; set; }
        public bool isNullTransparent { get; set; }
        public string nullColor { get; set; }
        public InflectionList inflectionList { get;set; }
    }
}
