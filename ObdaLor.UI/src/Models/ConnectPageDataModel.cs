/*
 * Handles sign-in for the connect page. Login points the RequestsService instance at the current
 * connection config and logs in through the Spectrum service. It then checks MapInfo Pro add-in
 * version support and sub-admin rights, and either saves the connection or stores a user-facing
 * AlertDetails and returns false. CheckVersionCompatibility is the shared version check: it gives
 * the add-in service the same requests service and records the result in VersionsManager.
 * SetCurrentServer is meant to run before Login, because Login reads the server, user name and
 * password from the same ConnectionConfig object.
 */
using System;
using System.Threading.Tasks;
using ObdaLor.Common;
using ObdaLor.Common.Config;
using ObdaLor.Common.Exceptions;
using ObdaLor.SpectrumSpatialInterop;
using ObdaLor.UI.Utils;
using ObdaLor.Common.Properties;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin;
using ObdaLor.SpectrumSpatialInterop.Spectrum;
using ObdaLor.SpectrumSpatialInterop.Spatial;
using ObdaLor.SpectrumSpatialInterop.Spectrum.Exceptions;

namespace ObdaLor.UI.Models
{
    public class ConnectPageDataModel
    {
        private readonly ISpectrumService _spectrumService;
        private readonly IApplicationConfig _appConfig;
        private readonly ConnectionConfig _connectionConfig;
        private readonly IMiProAddinService _miProAddinService;

        /// <summary>
        /// The object from RequestsService.Instance is configured here and in Login, then handed to
        /// both the Spectrum and add-in services, so they send requests through the same connection
        /// and timeout.
        /// </summary>
        private readonly RequestsService _requestsService = RequestsService.Instance;

        public ConnectPageDataModel(ISpectrumService spectrumService, IMiProAddinService miProAddinService, IApplicationConfig appConfig, ConnectionConfig connectConfig)
        {
            _spectrumService = spectrumService;
            _appConfig = appConfig;
            _connectionConfig = connectConfig;
            _miProAddinService = miProAddinService;
            // The timeout comes from the application config when one is supplied; otherwise it
            // falls back to the requestTimeout default in common settings.
            _requestsService.HttpClientTimeout = appConfig != null ? _appConfig.GetHttpClientTimeout() : ObdaLor.Common.Properties.Settings.Default.requestTimeout;
        }

        public AlertDetails AlertDetails { get; set; }

        /// <summary>
        /// Copies the chosen server's URL and credentials into the connection config and marks it
        /// as the one selected entry in ServerList.
        /// </summary>
        public void SetCurrentServer(ServerConnectionInfo srvConnectionInfo)
        {
            _connectionConfig.Server = srvConnectionInfo.ServerUrl;
            _connectionConfig.Username = srvConnectionInfo.UserName;
            _connectionConfig.Password = srvConnectionInfo.PassWord;

            // Every entry is cleared first, so at most one server stays selected afterwards.
            _connectionConfig.ServerList.ForEach(srv => srv.Selected = false);
            // FindIndex matches by exact URL string and returns the first hit. With duplicate URLs
            // only the first is marked; with no match (-1) no entry is marked, but the credentials
            // above are still applied.
            var index = _connectionConfig.ServerList.FindIndex(x => x.ServerUrl == srvConnectionInfo.ServerUrl);
            if (index >= 0)
            {
                _connectionConfig.ServerList[index].Selected = true;
            }
        }

        /// <summary>
        /// Returns true only when login succeeds, the add-in version is supported twice over and
        /// the user is a sub-admin at "/". Every other outcome, including exceptions, sets
        /// AlertDetails for the UI and returns false.
        /// </summary>
        public async Task<bool> Login()
        {
            try
            {
                // Init runs before Connection is assigned, and both run before the requests
                // service is passed to the Spectrum service, so LogIn sees the current server and
                // credentials.
                _requestsService.Init(null);
                _requestsService.Connection = _connectionConfig;

                _spectrumService.RequestsService = _requestsService;
                await _spectrumService.LogIn();
                // Starts as AccountEnabled; only a supported version moves it to
                // AccountIsSpatialAdmin or AccountIsNotSpatialAdmin, so a version value without a
                // case falls through to the account-disabled message.
                var accountStatus = AccountStatus.AccountEnabled;
                var miProSupportedVersion = await CheckVersionCompatibility();

                switch (miProSupportedVersion)
                {
                    case VersionSupportType.Supported:
                        // Sub-admin rights are queried on the root path "/" through the add-in
                        // service, and only once the version is known to be supported.
                        if (await _miProAddinService.IsSubAdmin("/"))
                        {
                            accountStatus = AccountStatus.AccountIsSpatialAdmin;
                        } 
                        else
                        {
                            accountStatus = AccountStatus.AccountIsNotSpatialAdmin;
                        }
                        break;
                    case VersionSupportType.Unsupported:
                        AlertDetails = ViewHelper.CreateErrorDetails(Resources.VersionMismatch,
                            new[] {
                                string.Format(Resources.VersionMismatchMessage, _connectionConfig.Server),
                                Resources.DownloadCompatibleVersion });
                        return false;
                    case VersionSupportType.Unknown:
                        AlertDetails = ViewHelper.CreateErrorDetails(Resources.LimNotLicensed,
                             new[] {
                                string.Format(Resources.LimNotLicensedMessage, _connectionConfig.Server),
                                Resources.ContactAdmin });
                        return false;
                }

                // Check our user was an admin
                if (accountStatus == AccountStatus.AccountIsSpatialAdmin)
                {
                    // A second version check runs for admins, and the flag in VersionsManager is
                    // written again. An Unsupported or Unknown answer at this point still blocks
                    // the save.
                    miProSupportedVersion = await CheckVersionCompatibility();

                    if (miProSupportedVersion == VersionSupportType.Unsupported)
                    {
                        AlertDetails = ViewHelper.CreateErrorDetails(Resources.VersionMismatch,
                            new[] {string.Format(Resources.VersionMismatchMessage, _connectionConfig.Server), Resources.DownloadCompatibleVersion});
                        return false;
                    }
                    else if (miProSupportedVersion == VersionSupportType.Unknown)
                    {
                        AlertDetails = ViewHelper.CreateErrorDetails(Resources.LimNotLicensed,
                            new[]
                                {string.Format(Resources.LimNotLicensedMessage, _connectionConfig.Server), Resources.ContactAdmin});
                        return false;
                    }
                    // Connection details are saved only after all checks pass, and only where
                    // there is an application config.
                    _appConfig?.SaveConnectionConfig(_connectionConfig, false);
                    return true;
                }
                
                if (accountStatus == AccountStatus.AccountIsNotSpatialAdmin)
                {
                    // A user without spatial sub-admin rights gets one of two messages, depending
                    // on whether the Spectrum account holds the "subAdmin" role.
                    if (await _spectrumService.HasRole("subAdmin"))
                    {
                        AlertDetails = ViewHelper.CreateErrorDetails(Resources.InsufficientPriviledges, new []
                        {
                            string.Format(Resources.InsufficientSpatialSubAdminPriviledgesMessage,
                                _connectionConfig.Username, _connectionConfig.Server),
                                Resources.ContactAdmin
                        });
                        return false;
                    }

                    AlertDetails = ViewHelper.CreateErrorDetails(Resources.InsufficientPriviledges, new[]
                    {
                        string.Format(Resources.InsufficientPriviledgesMessage,
                            _connectionConfig.Username, _connectionConfig.Server),
                            Resources.ContactAdmin
                    });
                    return false;
                }

                AlertDetails = ViewHelper.CreateErrorDetails(Resources.InsufficientPriviledges, new[]
                {
                    string.Format(Resources.AccountDisabled,
                         _connectionConfig.Username, _connectionConfig.Server),
                        Resources.ContactAdmin
                });
                return false;
            }
            catch (NamedResourceCreatorException x)
            {
                // The exception type decides the message. AccessDeniedException means bad
                // credentials, ServerCommunicationException means an unreachable server, and any
                // other type shows its own Message.
                if (x is AccessDeniedException)
                {
                    AlertDetails = ViewHelper.CreateErrorDetails(Resources.InvalidCredentials,
                        new[] {string.Format(Resources.InvalidCredentialsMessage, _connectionConfig.Server)});
                }
                else if (x is ServerCommunicationException)
                {
                    AlertDetails = ViewHelper.CreateErrorDetails(Resources.CouldNotContactServer, 
                        new []{ string.Format(Resources.UnresponsiveServer, _connectionConfig.Server),Resources.TryAgain, Resources.ContactAdmin});

                }
                else
                {
                    AlertDetails = ViewHelper.CreateErrorDetails(Resources.ServerError,
                        new[] {x.Message, Resources.ContactAdmin});
                }
                return false;
            }
            catch (Exception x)
            {
                // HttpClient timeouts surface as TaskCanceledException, which derives from
                // OperationCanceledException, so they get the time-out message rather than the
                // general server error.
                if (x is OperationCanceledException)
                {
                    AlertDetails = ViewHelper.CreateErrorDetails(Resources.RequestTimeOut, new[] { Resources.RequestTimeOutDescription, Resources.ContactAdmin });
                }
                else
                {
                    AlertDetails = ViewHelper.CreateErrorDetails(Resources.ServerError, new[] { x.Message, Resources.ContactAdmin });
                }
                return false;
            }
        }

        /// <summary>
        /// Asks the add-in service whether service version six is supported, and stores that answer
        /// as a flag in VersionsManager.Instance.
        /// </summary>
        public async Task<VersionSupportType> CheckVersionCompatibility()
        {
            // The requests service is assigned before every query, so this method also works when
            // called outside Login.
            _miProAddinService.RequestsService = _requestsService;

            var miproVersion = await _miProAddinService.IsVersionSupported(
                MiProAddinService.MIProAddinServiceVersion.six);

            // Only Supported sets the flag to true; Unsupported and Unknown both set it to false,
            // while the full enum value is still returned to the caller.
            if (miproVersion == VersionSupportType.Supported)
            {
                VersionsManager.Instance.IsMiProAddinV6Supported = true;
            }
            else
            {
                VersionsManager.Instance.IsMiProAddinV6Supported = false;
            }

            return miproVersion;
        }
    }
}
