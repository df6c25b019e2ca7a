/*
 * Distinct from the named-resource PermissionType: six values, CREATE through ADMINISTRATION.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spectrum.Stubbs  {
    public enum PermissionType
    {
        CREATE, READ, EXECUTE, DELETE, WRITE, ADMINISTRATION
    }
}
