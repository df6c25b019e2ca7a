/*
 * Bundles one style of each kind (point, line, area, text, grid and raster) under an object whose
 * type is fixed to MapBasicCompositeStyle. StyleOverrideTheme uses it as its style.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class MapBasicCompositeStyle : Style
    {
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public override StyleType type
        {
            get { return StyleType.MapBasicCompositeStyle; }
        }

        public PointStyle pointStyle { get; set; }
        public LineStyle lineStyle { get; set; }
        public AreaStyle areaStyle { get; set; }
        public MapBasicTextStyle textStyle { get; set; }
        public GridStyle gridStyle { get; set; }
        public RasterStyle rasterStyle { get; set; }
    }
}
