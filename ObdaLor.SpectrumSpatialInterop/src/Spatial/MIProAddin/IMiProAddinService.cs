using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin {
    /// <summary>
    /// Contract for calls to the add-in service on the spatial server, including folder, resource,
    /// search and sub-admin checks. All members are asynchronous and go through RequestsService.
    /// </summary>
    public interface IMiProAddinService {
        IRequestsService RequestsService { get; set; }

        /// <summary>
        /// Create a folder at the given path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        Task<Response> CreateFolder(string path);

        /// <summary>
        /// Get resources for a file path.
        /// Returns a list of Resource URIs.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="resourceType"></param>
        /// <returns></returns>
        Task<Response> GetResourceTypeFromRepositoryPath(string path, ResourceType resourceType, bool descendants);

        /// <summary>
        /// Get resources for a file path.
        /// Returns a list of Resource URIs.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        Task<Response> GetResourcesForRepositoryPath(string path);

        /// <summary>
        /// Returns a named connection resource for a file path
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        Task<NamedConnection> GetNamedResourceForRepositoryPath(string path);

        /// <summary>
        /// Given a file path and a repository source path, get the path of the resource
        /// </summary>
        /// <param name="repositoryPath">
        /// The repository path to find a named resource
        /// e.g /Data/ukpostcodes.tab
        /// </param>
        /// <param name="filePath">
        /// The path of the datasource that we are creating the NR for
        /// e.g C:/Demos/testdata/ukpostcodes.tab
        /// </param>
        /// <returns></returns>
        Task<BrowseConnection> BrowseNamedConnectionServerPath(string repositoryPath, string filePath);

        /// <summary>
        /// Create a named resource
        /// </summary>
        /// <param name="repositoryPath"></param>
        /// <param name="resourceType"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        Task<ResourceResponse> Create(string repositoryPath, ResourceType resourceType, string body, bool isUpdate);

        /// <summary>
        /// Delete a named resource, this will call reconcile
        /// </summary>
        /// <param name="repositoryPath"></param>
        /// <returns></returns>
        Task Delete(string repositoryPath, bool forceDelete = false);

        /// <summary>
        /// Get a list of all named connection resources in MIPRO
        /// </summary>
        /// <returns></returns>
        Task<Response> GetNamedConnections();

        /// <summary>
        /// Get a list of named connection resources from a list of paths
        /// </summary>
        /// <param name="namedConnectionPaths"></param>
        /// <returns></returns>
        Task<List<NamedConnection>> DescribeNamedConnections(List<string> namedConnectionPaths);

        /// <summary>
        /// Returns a list of paths a datasets could be, given a clients path 
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        Task<LocateDataSourcesResponse> LocateDataSources(string body);

        /// <summary>
        /// Returns a list of paths a datasets could be, given a clients path 
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        Task<LocateDatabaseDataSourceResponse> LocateDatabaseDataSource(string body);

        /// <summary>
        /// Describes several named resources in one call and deserialises each into T. The caller
        /// must choose a T that matches the resource type at those paths.
        /// </summary>
        Task<List<T>> Describe<T>(List<string> namedResourcePaths);

        /// <summary>
        /// Single-path form of Describe. T must match the JSON shape of the resource stored at
        /// namedResourcePath.
        /// </summary>
        Task<T> Describe<T>(string namedResourcePath);

        /// <summary>
        /// Whether given version of the MiProAddinService implements all endpoints that PRC needs 
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        Task<VersionSupportType> IsVersionSupported(MiProAddinService.MIProAddinServiceVersion version);

        /// <summary>
        /// Search for named maps that use the given path on their layers
        /// </summary>
        /// <param name="path"></param>
        /// <returns>list of maps that connect to the specified path</returns>
        Task<List<SearchResponse>> Search(string path, string datasourceName, string dataSourceType);

        /// <summary>
        /// Get a list of all child folders of a folder that the current user is sub admin of
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        Task<List<string>> GetSubAdminFolders(string folderPath);

        /// <summary>
        /// Checks whether the user is a SubAdmin for a resource
        /// </summary>
        /// <param name="resourcePath"></param>
        /// <returns></returns>
        Task<bool> IsSubAdmin(string resourcePath);
    }
}
