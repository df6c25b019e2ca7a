/*
 * Message types ERROR, WARNING and INFO, declared in that order.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs {
    public enum MessageType
    {
        ERROR,
        WARNING,
        INFO
    }
}
