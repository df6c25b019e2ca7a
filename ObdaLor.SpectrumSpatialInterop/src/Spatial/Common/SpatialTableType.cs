/*
 * Table kinds, written by name in JSON through NamedTable's StringEnumConverter.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.Common
{
    public enum SpatialTableType
    {
        geopackage,
        jdbc,
        shape,
        tab
    }
}
