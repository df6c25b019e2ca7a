using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Linq;

namespace ObdaLor.SpectrumSpatialInterop.Spectrum.Stubbs
{
    /// <summary>
    /// Used by Request Services to get TokenResponse from server after
    /// logging in.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class TokenResponse
    {
        /// <summary>
        /// Property names match the login reply's JSON fields; Newtonsoft matches them without
        /// regard to case.
        /// </summary>
        public string Access_token { get; set; }

        public string Session { get; set; }

        public string Username { get; set; }
    }
}
