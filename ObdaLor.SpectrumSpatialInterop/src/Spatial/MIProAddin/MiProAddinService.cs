/*
 * Calls the MIPro add-in REST endpoints that manage repository resources and data-source lookups.
 * Most methods join VersionsManager's base endpoint with a fixed suffix and append the encoded
 * repository path plus any query string. They send the request through a RestUtilities created
 * lazily around the inherited RequestsService, then convert the reply into the requested stub type
 * with SerializeResponse. Repository paths go through RestUtilities.EncodePath, while free-text
 * query values are escaped separately. The version probe turns request failures into a
 * VersionSupportType result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using ObdaLor.Common;
using ObdaLor.SpectrumSpatialInterop.Log;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.SpectrumSpatialInterop.Utilities;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.SpectrumSpatialInterop.Spectrum.Exceptions;
using ObdaLor.SpectrumSpatialInterop.Spectrum.Services;
using ObdaLor.SpectrumSpatialInterop.Spectrum.Stubbs;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin
{
    public sealed class MiProAddinService : ServiceBase, IMiProAddinService
    {
        /// <summary>
        /// Versions the probe can check; six maps to the fixed v6 endpoint in IsVersionSupported.
        /// </summary>
        public enum MIProAddinServiceVersion
        {
            six
        }

        /// <summary>
        /// Suffixes for BuildMIProAddinUrl, followed by the encoded path and query, for example
        /// base + "/resources" + path + "?returnReferencedIn=False&amp;returnReferences=False".
        /// </summary>
        private const string RESOURCES_URL = "/resources";
        private const string DESCRIBE_RESOURCES_URL = "/resources/describe";
        private const string DESCRIBE_SUB_ADMIN_FOLDERS_URL = "/resources/subAdmin/folders";
        private const string IS_SUBADMIN_URL = "/resources/isSubAdmin";
        private const string SEARCH_RESOURCES_URL = "/resources/search";
        private const string BROWSE_CONNECTIONS_URL = "/support/connections/browse";
        private const string LOCATE_DATA_URL = "/support/connections/locateDataSources";
        private const string LOCATE_DATABASE_DATA_URL = "/support/connections/locateDatabaseDataSources";
        
        /// <summary>
        /// Backing field for RestUtils, filled on first access.
        /// </summary>
        private RestUtilities _restUtilities;

        public Task<Response> CreateFolder(string path)
        {
            // The PUT body only names the Folder type; the folder's location comes from the
            // encoded path.
            var body = "{\"namedResourceType\":\"Folder\"}";
            return RestUtils.SerializeResponse<Response>(RestUtils.ExecuteServerRequest(BuildMIProAddinUrl(RESOURCES_URL), RestUtilities.EncodePath(path), body, HttpMethod.Put));
        }

        public Task<Response> GetResourceTypeFromRepositoryPath(string path, ResourceType resourceType, bool descendants)
        {
            // The enum name and bool.ToString fill the filter; for example, NamedTable with
            // descendants true gives "...&type=NamedTable&descendants=True".
            var filter = $"?returnReferencedIn=False&returnReferences=False&type={resourceType}&descendants={descendants}";
            return RestUtils.SerializeResponse<Response>(RestUtils.ExecuteServerRequest(BuildMIProAddinUrl(RESOURCES_URL), RestUtilities.EncodePath(path) + filter));
        }

        public Task<Response> GetResourcesForRepositoryPath(string path)
        {
            // Asks the server to return neither referenced-in nor reference data.
            var filter = $"?returnReferencedIn=False&returnReferences=False";
            return RestUtils.SerializeResponse<Response>(RestUtils.ExecuteServerRequest(BuildMIProAddinUrl(RESOURCES_URL), RestUtilities.EncodePath(path) + filter));
        }

        public Task<NamedConnection> GetNamedResourceForRepositoryPath(string path)
        {
            var filter = $"?returnReferencedIn=False&returnReferences=False";
            // Sends the same request as GetResourcesForRepositoryPath, but reads the reply as a
            // NamedConnection.
            return RestUtils.SerializeResponse<NamedConnection>(RestUtils.ExecuteServerRequest(BuildMIProAddinUrl(RESOURCES_URL), RestUtilities.EncodePath(path) + filter));
        }

        public Task<BrowseConnection> BrowseNamedConnectionServerPath(string repositoryPath, string filePath)
        {
            // The server-side file path travels as the path query value, trimmed and encoded by
            // UrlEncodeString.
            var filter = $"?path={UrlEncodeString(filePath)}";
            return RestUtils.SerializeResponse<BrowseConnection>(RestUtils.ExecuteServerRequest(BuildMIProAddinUrl(BROWSE_CONNECTIONS_URL), RestUtilities.EncodePath(repositoryPath) + filter));
        }

        public async Task<ResourceResponse> Create(string repositoryPath, ResourceType resourceType, string body, bool isUpdate)
        {
            // When isUpdate is true, ?update=true is appended to the encoded path; otherwise the
            // PUT goes to the bare path.
            var queryParam = isUpdate ? RestUtilities.EncodePath(repositoryPath) + "?update=true" : RestUtilities.EncodePath(repositoryPath);
            var response = RestUtils.ExecuteServerRequest(BuildMIProAddinUrl(RESOURCES_URL), queryParam, body, HttpMethod.Put);

            // The resource kind picks the reply type. Only these four kinds are mapped; any other
            // kind returns null without reading the reply.
            switch (resourceType)
            {
                case ResourceType.NamedTable:
                    return await RestUtils.SerializeResponse<TableResponse>(response);
                case ResourceType.NamedFeatureLayer:
                    return await RestUtils.SerializeResponse<LayerResponse>(response);
                case ResourceType.NamedMapAndView:
                    return await RestUtils.SerializeResponse<MapResponse>(response);
                case ResourceType.NamedFeatureLabelSource:
                    return await RestUtils.SerializeResponse<LabelSourceResponse>(response);
            }

            return null;
        }

        public async Task Delete(string repositoryPath, bool forceDelete = false)
        {
            // Both branches send DELETE with an empty body to the same encoded path and differ
            // only in the force query.
            if (forceDelete) //Pass the flag to REST
                await RestUtils.ExecuteServerRequest(BuildMIProAddinUrl(RESOURCES_URL), RestUtilities.EncodePath(repositoryPath) + "?force=true", string.Empty, HttpMethod.Delete);
            else
                await RestUtils.ExecuteServerRequest(BuildMIProAddinUrl(RESOURCES_URL), RestUtilities.EncodePath(repositoryPath), string.Empty, HttpMethod.Delete);
        }

        public Task<Response> GetNamedConnections()
        {
            // No repository path precedes this query, so it is appended directly to the resources
            // endpoint.
            var filter = $"?type=NamedConnection&descendants=true";
            return RestUtils.SerializeResponse<Response>(RestUtils.ExecuteServerRequest(BuildMIProAddinUrl(RESOURCES_URL), filter));
        }

        public Task<List<NamedConnection>> DescribeNamedConnections(List<string> namedConnectionPaths)
        {
            // The paths are posted as a JSON string array to the describe endpoint with no path
            // suffix, and the reply is read as a list.
            var postData = JsonConvert.SerializeObject(namedConnectionPaths);
            return RestUtils.SerializeResponse<List<NamedConnection>>(RestUtils.ExecuteServerRequest(BuildMIProAddinUrl(DESCRIBE_RESOURCES_URL), string.Empty, postData, HttpMethod.Post));
        }

        public Task<LocateDataSourcesResponse> LocateDataSources(string jsonBody)
        {
            // The caller's JSON body is forwarded unchanged, and neither locate call appends a
            // path.
            return RestUtils.SerializeResponse<LocateDataSourcesResponse>(RestUtils.ExecuteServerRequest(BuildMIProAddinUrl(LOCATE_DATA_URL),string.Empty, jsonBody, HttpMethod.Post));
        }

        public Task<LocateDatabaseDataSourceResponse> LocateDatabaseDataSource(string jsonBody)
        {       
            return RestUtils.SerializeResponse<LocateDatabaseDataSourceResponse>(RestUtils.ExecuteServerRequest(BuildMIProAddinUrl(LOCATE_DATABASE_DATA_URL), string.Empty, jsonBody, HttpMethod.Post));
        }

        public Task<List<T>> Describe<T>(List<string> namedResourcePaths)
        {
            // Sends the same POST as DescribeNamedConnections, with the element type of the reply
            // chosen by the caller.
            var postData = JsonConvert.SerializeObject(namedResourcePaths);
            return RestUtils.SerializeResponse<List<T>>(RestUtils.ExecuteServerRequest(BuildMIProAddinUrl(DESCRIBE_RESOURCES_URL), string.Empty, postData, HttpMethod.Post));
        }

        public Task<T> Describe<T>(string namedResourcePath)
        {
            // The single-path overload reads the resource under RESOURCES_URL instead of posting
            // to the describe endpoint.
            return RestUtils.SerializeResponse<T>(RestUtils.ExecuteServerRequest(BuildMIProAddinUrl(RESOURCES_URL), RestUtilities.EncodePath(namedResourcePath)));
        }

        /// <summary>
        /// The filter starts with "/?" so that a slash separates it from the encoded path. A null
        /// datasourceName or dataSourceType makes Uri.EscapeDataString throw ArgumentNullException.
        /// </summary>
        public Task<List<SearchResponse>> Search(string path, string datasourceName, string dataSourceType)
        {
            // These values are escaped, so characters like & or spaces in them don't alter the query.
            var requestedFilter = $"/?dataSourceName={Uri.EscapeDataString(datasourceName)}&dataSourceType={Uri.EscapeDataString(dataSourceType)}";
            return RestUtils.SerializeResponse<List<SearchResponse>>(RestUtils.ExecuteServerRequest(BuildMIProAddinUrl(SEARCH_RESOURCES_URL), RestUtilities.EncodePath(path) + requestedFilter));
        }

        public async Task<VersionSupportType> IsVersionSupported(MIProAddinServiceVersion version)
        {
            // Any completed probe counts as Supported; LimNotLicensedException gives Unknown and
            // any other exception gives Unsupported. The specific catch has to stay before the
            // general one. The probe uses a fixed path rather than BuildMIProAddinUrl.
            try
            {
                switch (version)
                {
                    case MIProAddinServiceVersion.six:
                        await RestUtils.ExecuteServerRequest("/rest/Spatial/MIProAddinService/v6", string.Empty);
                        break;
                }
                return VersionSupportType.Supported;
            }
            catch (LimNotLicensedException)
            {
                return VersionSupportType.Unknown;
            }
            catch (Exception)
            {
                return VersionSupportType.Unsupported;
            }
        }

        public Task<List<string>> GetSubAdminFolders(string folderPath)
        {
            // Returns the sub-admin folder paths for folderPath as plain strings.
            return RestUtils.SerializeResponse<List<string>>(RestUtils.ExecuteServerRequest(BuildMIProAddinUrl(DESCRIBE_SUB_ADMIN_FOLDERS_URL), RestUtilities.EncodePath(folderPath)));
        }

        public async Task<bool> IsSubAdmin(string resourcePath)
        {
            // Only the IsSubAdmin flag of the SubAdmin reply is returned.
            var response = await RestUtils.SerializeResponse<SubAdmin>(RestUtils.ExecuteServerRequest(BuildMIProAddinUrl(IS_SUBADMIN_URL), RestUtilities.EncodePath(resourcePath)));
            return response.IsSubAdmin;
        }

        /// <summary>
        /// Builds RestUtilities once around RequestsService and reuses it, so replacing
        /// RequestsService afterwards does not affect later calls.
        /// </summary>
        private RestUtilities RestUtils =>
            _restUtilities ?? (_restUtilities = new RestUtilities(RequestsService));

        /// <summary>
        /// Encodes the string value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private string UrlEncodeString(string value)
        {
            // Trimming happens first. HttpUtility.UrlEncode writes spaces as "+", which Replace
            // turns into "%20", so " a b/c " becomes "a+b%2fc" and then "a%20b%2fc". A literal
            // plus was already encoded as %2b, so it is left untouched.
            value = value.Trim();
            return System.Web.HttpUtility.UrlEncode(value, Encoding.UTF8).Replace("+", "%20");
        }

        private string BuildMIProAddinUrl(string urlToAppend)
        {
            // The base URL from VersionsManager is read on each call, so a changed base applies to
            // the next request.
            return VersionsManager.Instance.MiProAddinBaseEndPointUrl + urlToAppend;
        }
    }
}
