/*
 * Angular units: degree, minute, second, radian and gradian; the default is DEGREE.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.Common
{
    public enum AngularUnit
    {
        DEGREE,
        MINUTE,
        SECOND,
        RADIAN,
        GRADIAN
    }
}
