using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.SpectrumSpatialInterop.Utilities;
using System.Net.Http;
using System.Threading.Tasks;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource
{
    /// <summary>
    /// Service that exposes methods to interact with Spectrum Spatial NamedResource Services
    /// </summary>
    public sealed class NamedResourceService : ServiceBase, INamedResourceService
    {
		const string BASE_END_POINT = "/rest/Spatial/NamedResourceService/internal";
		const string RAW_RESOURCES_URL = "/rest/Spatial/NamedResourceService/internal/raw";
        const string PROPAGATE_RESOURCE_PERMISSION_URL = "/rest/Spatial/NamedResourceService/internal/local/acl/resources/propagate";

        RestUtilities _restUtilities;

        /// <summary>
        /// GEt the raw resource from the server for a particular path.
        /// </summary>
        public Task<RawResourceResponse> GetRawResource(string repositoryPath)
        {
            // The repository path is encoded before being appended to the raw endpoint.
            return this.RestUtils.SerializeResponse<RawResourceResponse>(RestUtils.ExecuteServerRequest(RAW_RESOURCES_URL, RestUtilities.EncodePath(repositoryPath), string.Empty, HttpMethod.Get));
        }

		/// <summary>
		/// Propagates the permissions of the resource at a path.
		/// </summary>
		public Task<HttpContent> PropagateResourcePermission(string path)
		{
            // This sends a PUT with an empty body. The returned content is passed back unread.
            return this.RestUtils.ExecuteServerRequest(PROPAGATE_RESOURCE_PERMISSION_URL, RestUtilities.EncodePath(path), string.Empty, HttpMethod.Put);
		}

		/// <summary>
		/// The rest utilities.
		/// </summary>
		RestUtilities RestUtils
		{
			// This is created lazily on first use with the RequestsService current at that moment.
			// A later change to RequestsService does not reach the cached instance.
			get { return _restUtilities ?? (_restUtilities = new RestUtilities(this.RequestsService)); }
		}
    }
}
