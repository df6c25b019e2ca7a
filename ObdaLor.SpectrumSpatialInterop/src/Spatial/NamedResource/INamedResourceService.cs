using Common.debug;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using System.Threading.Tasks;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource {
    /// <summary>
    /// Service for raw access to named resources in the repository and for pushing permissions to
    /// them.
    /// </summary>
    public interface INamedResourceService {

        /// <summary>
        /// Settable so the requests transport can be swapped or shared between services.
        /// </summary>
        IRequestsService RequestsService { get; set; }

        /// <summary>
        /// Get raw resource at the given repository path
        /// </summary>
        /// <param name="repositoryPath"></param>
        /// <returns></returns>
        Task<RawResourceResponse> GetRawResource(string repositoryPath);

        /// <summary>
        /// This method is used to update the given resource and thus the resources permission
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        Task<System.Net.Http.HttpContent> PropagateResourcePermission(string path);
    }
}
