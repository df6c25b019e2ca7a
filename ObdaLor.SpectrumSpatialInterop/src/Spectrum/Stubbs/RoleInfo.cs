/*
 * Account record the server returns for a user, deserialized by GetAccountStatus and kept on
 * SpectrumUser for enabled and role checks.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace ObdaLor.SpectrumSpatialInterop.Spectrum.Stubbs
{
    /// <summary>
    /// Stubb for managers/PlatformConfiguration/security/accounts/username to get roles
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class RoleInfo
    {
        /// <summary>
        /// Permission entries are read as enum member names through StringEnumConverter rather than
        /// numbers.
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(StringEnumConverter))]
        public PermissionType[] Permissions { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string EmailAddress { get; set; }
        public bool Enabled { get; set; }
        public bool Superuser { get; set; }
        public List<string> Roles { get; set; }
    }
}
