/*
 * Three graduation methods: SQUARE_ROOT, LOGARITHM and CONSTANT, in declared order.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs {
    public enum GraduationMethod
    {
        SQUARE_ROOT, LOGARITHM, CONSTANT
    }
}
