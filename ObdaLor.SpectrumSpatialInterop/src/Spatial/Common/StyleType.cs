/*
 * Names eight MapBasic style kinds; the default value is MapBasicCompositeStyle, the first member.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.Common
{
    public enum StyleType
    {
        MapBasicCompositeStyle,
        MapBasicPointStyle,
        MapBasicLineStyle,
        MapBasicAreaStyle,
        MapBasicFontStyle,
        MapBasicTextStyle,
        MapBasicGridStyle,
        MapBasicRasterStyle
    }
}
