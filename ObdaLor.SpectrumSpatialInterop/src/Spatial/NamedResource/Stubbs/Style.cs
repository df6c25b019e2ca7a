/*
 * Base of the style classes. Each subclass must return a fixed StyleType, which tells readers of
 * the JSON which style it is.
 */
using Newtonsoft.Json;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public abstract class Style
    {
        public abstract StyleType type { get; }
    }
}
