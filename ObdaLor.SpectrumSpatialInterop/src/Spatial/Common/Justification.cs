/*
 * Justification values, kept separate from HorizontalAlignment even though the member names are
 * identical.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.Common
{
    public enum Justification
    {
        LEFT,
        CENTER,
        RIGHT
    }
}
