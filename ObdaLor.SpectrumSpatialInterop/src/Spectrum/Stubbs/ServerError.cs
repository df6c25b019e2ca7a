using ObdaLor.SpectrumSpatialInterop.Json;
using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spectrum.Stubbs
{
    /// <summary>
    /// Stubb for Server Error Message
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    [JsonConverter(typeof(ServerErrorConverter))]
    public class ServerError
    {
        /// <summary>
        /// Gets or sets what should be displayed to the user.
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// Gets or sets what internal exception.
        /// </summary>
        public string type { get; set; }
    }
}
