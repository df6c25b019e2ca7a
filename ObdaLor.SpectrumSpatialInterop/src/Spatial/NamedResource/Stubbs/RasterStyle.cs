/*
 * Carries raster display settings as strings plus flags and a transparent colour, with type fixed
 * to MapBasicRasterStyle.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class RasterStyle : Style
    {
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public override StyleType type
        {
            get { return StyleType.MapBasicRasterStyle; }
        }

        public string opacity { get; set; }
        public string brightness { get; set; }
        public string contrast { get; set; }
        public bool isGrayScale { get; set; }
        /// <summary>
        /// Nullable, unlike isGrayScale, so a missing value stays null rather than reading as
        /// false.
        /// </summary>
        public bool? isTransparentColorEnabled { get; set; }
        public string transparentColor { get; set; }
    }
}
