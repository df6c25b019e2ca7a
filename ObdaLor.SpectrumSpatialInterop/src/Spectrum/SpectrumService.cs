/*
 * Account calls built on the shared requests service: log in, log out, read the user's account
 * record and test a role. Reads go through TryRequestWithToken, so a 401 or 403 triggers one
 * re-login and retry before failing. Results land on the SpectrumUser singleton, so
 * GetAccountStatus must run before its role properties are read.
 */
using log4net;
using Newtonsoft.Json;
using ObdaLor.SpectrumSpatialInterop.Spectrum.Stubbs;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
namespace ObdaLor.SpectrumSpatialInterop.Spectrum
{
    public sealed class SpectrumService : ServiceBase, ISpectrumService
    {
        private const string CHECK_ROLES_URL = "/managers/PlatformConfiguration/security/accounts/";
        private const string HAS_ROLE = "/rest/Spatial/NamedResourceService/internal/acl/user";

        public async Task LogIn()
        {
            await RequestsService.LoginRequest();
        }

        public async Task LogOut()
        {
            await RequestsService.LogoutRequest();
            // Drops role info and the authenticated flag after the token and cookies are cleared.
            SpectrumUser.Instance.ClearCredentials();
        }

        public async Task<AccountStatus> GetAccountStatus()
        {
            // The username comes from the connection, which LoginRequest overwrites with the name
            // the server returns.
            var getRolesUrl = CHECK_ROLES_URL + RequestsService.Connection.Username;
            using (var responseStream = await (await RequestsService.TryRequestWithToken(getRolesUrl, string.Empty, string.Empty, HttpMethod.Get, MimeType.JSON)).ReadAsStreamAsync())
            using (var sr = new StreamReader(responseStream, Encoding.UTF8))
            {
                SpectrumUser.Instance.RoleInfo = JsonConvert.DeserializeObject<RoleInfo>(sr.ReadToEnd());
                
            }

            // HasAccountEnabled reads the RoleInfo just stored; a disabled account returns
            // AccountDisabled without touching IsAuthenticated.
            if (SpectrumUser.Instance.HasAccountEnabled)
            {
                SpectrumUser.Instance.IsAuthenticated = true;
                return AccountStatus.AccountEnabled;
            } else
            {
                return AccountStatus.AccountDisabled;
            }
        }

        public async Task<bool> HasRole(string role)
        {
            var getHasRoleUrl = HAS_ROLE + $"?role={role}";
            using (var responseStream = await (await RequestsService.TryRequestWithToken(getHasRoleUrl, string.Empty, string.Empty, HttpMethod.Get, MimeType.JSON)).ReadAsStreamAsync())
            using (var sr = new StreamReader(responseStream, Encoding.UTF8))
            {
                // The reply is a JSON object of role names to booleans, e.g. {"admin": true} with
                // role "admin" returns true; an absent role gives false.
                dynamic response = JsonConvert.DeserializeObject(sr.ReadToEnd());

                foreach (var roleResponse in response)
                {
                    if (roleResponse.Name == role)
                    {
                        return roleResponse.Value;
                    }
                }

                return false;
            }
        }
    }
}
