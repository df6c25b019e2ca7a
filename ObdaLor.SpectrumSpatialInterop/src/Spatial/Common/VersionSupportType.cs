/*
 * Results of IsVersionSupported: Unknown on a licensing exception and Unsupported on any other
 * failure.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.Common
{
    public enum VersionSupportType
    {
        Unknown,
        Unsupported,
        Supported
    }
}
