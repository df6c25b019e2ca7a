using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spectrum.Stubbs
{
    /// <summary>
    /// Opt-out serialization: every public property is included unless it is excluded.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class SubAdmin
    {
        /// <summary>
        /// If this is a spatial-subadmin role and so should be limited permssions within the NRC
        /// </summary>
        public bool IsSubAdmin { get; set; } = false;
    }
}
