/*
 * Declares async login and logout, a token request method that returns HttpContent, and a settable
 * ConnectionConfig.
 */
using System.Net.Http;
using System.Threading.Tasks;
using ObdaLor.Common.Config;

namespace ObdaLor.SpectrumSpatialInterop
{
    public interface IRequestsService
    {
        Task LoginRequest();
        Task LogoutRequest();
        Task<HttpContent> TryRequestWithToken(string url, string repositoryPath, string body, HttpMethod method, string contentType);
        ConnectionConfig Connection { get; set; }
    }
}
