/*
 * Five vertical alignment positions, TOP through BASELINE; the default is TOP.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.Common
{
    public enum VerticalAlignment
    {
        TOP,
        CAPLINE,
        MIDDLE,
        BOTTOM,
        BASELINE
    }
}
