/*
 * Defines four duplicate options, from INTERLAYER through NEITHER; the default is INTERLAYER.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.Common
{
    public enum AllowDuplicate
    {
        INTERLAYER,
        INTRALAYER,
        ALL,
        NEITHER
    }
}
