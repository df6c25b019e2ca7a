/*
 * Wedge render direction, either CLOCKWISE or COUNTER_CLOCKWISE, nothing else.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs {
    public enum WedgeRenderDirection {
        CLOCKWISE, COUNTER_CLOCKWISE
    }
}
