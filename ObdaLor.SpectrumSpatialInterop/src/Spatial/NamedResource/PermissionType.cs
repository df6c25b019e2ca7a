/*
 * Five named-resource permission values: READ, MODIFY, ADD, REMOVE and ALL.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource {
    public enum PermissionType
    {
        READ,
        MODIFY,
        ADD,
        REMOVE,
        ALL
    }
}
