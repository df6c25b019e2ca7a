// These namespaces are imported by the add-in's files but hold nothing that they use; each needs
// one type to exist.

namespace ObdaLor.SpectrumSpatialInterop.Log
{
    internal static class LogNamespace
    {
    }
}

namespace ObdaLor.SpectrumSpatialInterop.Spectrum.Services
{
    internal static class ServicesNamespace
    {
    }
}

namespace ObdaLor.SpectrumSpatialInterop.Spatial.Base.Units
{
    public static class UnitsNamespace
    {
    }
}

namespace Common.debug
{
    internal static class DebugNamespace
    {
    }
}
