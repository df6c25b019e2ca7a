/*
 * Five theme kinds; an unset ThemeType defaults to CustomRangeTheme.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.Common
{
    public enum ThemeType
    {
        CustomRangeTheme,
        IndividualValueTheme,
        DotDensityTheme,
        OverrideTheme,
        LabelOverrideTheme
    }
}
