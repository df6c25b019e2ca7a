namespace ObdaLor.Common
{
    /// <summary>
    /// The server's add-in service level found at sign-in.
    /// </summary>
    public sealed class VersionsManager
    {
        private const string MiProAddinEndPointUrl = "/rest/Spatial/MIProAddinService";

        public static VersionsManager Instance { get; } = new VersionsManager();

        private VersionsManager()
        {
        }

        public bool IsMiProAddinV6Supported { get; set; }

        /// <summary>
        /// The path of the add-in service on the server, which every resource URL starts with.
        /// </summary>
        public string MiProAddinBaseEndPointUrl =>
            IsMiProAddinV6Supported ? MiProAddinEndPointUrl + "/v6" : MiProAddinEndPointUrl;

        /// <summary>
        /// Only the v6 service takes legend row overrides in theme definitions.
        /// </summary>
        public bool SupportsLegendRowOverride() => IsMiProAddinV6Supported;

        /// <summary>
        /// Forgets what was found at sign-in.
        /// </summary>
        public void Reset()
        {
            IsMiProAddinV6Supported = false;
        }
    }
}
