/*
 * Chart effect, either FLAT or AS3D; only these two are declared.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs {
    public enum ChartEffectType
    {
        FLAT, AS3D
    }
}
