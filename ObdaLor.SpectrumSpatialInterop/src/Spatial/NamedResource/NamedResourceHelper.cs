using ObdaLor.MiProInterOp;
using ObdaLor.SpectrumSpatialInterop.Json;
using ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource
{
    /// <summary>
    /// Helps to running various methods on the server on a NamedResource.
    /// </summary>
    public class NamedResourceHelper : INamedResourceHelper

    {
        IMiProAddinService _miProAddinService = null;
		INamedResourceService _namedResourceService;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="miProAddinService"></param>
		/// <param name="namedResourceService"></param>
		public NamedResourceHelper(IMiProAddinService miProAddinService, INamedResourceService namedResourceService)
        {
            this._miProAddinService = miProAddinService;
			this._namedResourceService = namedResourceService;
            // Every helper overwrites both injected services' RequestsService with the shared
            // RequestsService.Instance, replacing whatever the caller set.
            this._namedResourceService.RequestsService = RequestsService.Instance;
            this._miProAddinService.RequestsService = RequestsService.Instance;
        }

        /// <summary>
        /// Finds a list of Named connection at a path
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        public async Task<List<NamedConnection>> GetNamedConnectionsFromServerInFolder(string folder)
        {
            List<string> namedConnections = new List<string>();
            // Only entries whose Type is NamedConnection are kept. Other resources in the folder
            // are skipped before the describe call.
            var contents = await this.GetResourcesForRepositoryPath(folder);
            foreach (var content in contents)
            {
                if (content.Type == Common.ResourceType.NamedConnection)
                {
                    namedConnections.Add(content.Name);
                }
            }
            return await this._miProAddinService.DescribeNamedConnections(namedConnections);
        }
        /// <summary>
        /// Finds all Named connections under the Named connection root.
        /// </summary>
        /// <returns></returns>
        public async Task<List<NamedConnection>> GetNamedConnectionsFromServer()
        {
            List<string> namedConnections = new List<string>();
            var namedConnectionsResponse = await _miProAddinService.GetNamedConnections();
            // Unlike the folder variant, every entry is taken with no type filter.
            foreach (var content in namedConnectionsResponse.Details.Content)
            {
                {
                    namedConnections.Add(content.Name);
                }
            }
            return await this._miProAddinService.DescribeNamedConnections(namedConnections);
        }
        /// <summary>
        /// Looks for named tables on the server in a particular path
        /// </summary>
        /// <param name="connectionPath"></param>
        /// <param name="dataSources"></param>
        /// <returns></returns>
        public async Task<LocateDataSourcesResponse> FindTablesOnServer(string connectionPath, string subPath, List<string> dataSources, List<string> clientPaths)
        {
            // Null request fields are omitted from the JSON because of
            // IgnoreNullSerializationSettings, so optional subPath or clientPaths can be left
            // null.
            var content = JsonConvert.SerializeObject(new LocateDataSourcesRequest()
            {
                NamedConnection = connectionPath,
                SubPath = subPath,
                DataSources = dataSources,
                ClientPaths = clientPaths
            },
                JsonUtilities.IgnoreNullSerializationSettings()
            );

            return await _miProAddinService.LocateDataSources(content);
        }
        /// <summary>
        /// Looks for named database tables on the server in a particular path
        /// </summary>
        /// <param name="connectionPath"></param>
        /// <param name="owner"></param>
        /// <param name="dbTableName"></param>
        /// <returns></returns>
        public async Task<LocateDatabaseDataSourceResponse> FindDatabaseTablesOnServer(string connectionPath, string owner, string dbTableName)
        {
            var content = JsonConvert.SerializeObject(new LocateDatabaseDataSourceRequest()
            {
                NamedConnection = connectionPath,
                Owner = owner,
                TableName = dbTableName
            },
                JsonUtilities.IgnoreNullSerializationSettings()
            );

            return await _miProAddinService.LocateDatabaseDataSource(content);
        }

        /// <summary>
        /// Finds named tables used in a named Map
        /// </summary>
        /// <param name="namedMapPath"></param>
        /// <returns></returns>
        public async Task<Dictionary<string, TableResponse>> LocateNamedTables(string namedMapPath)
        {
            List<string> nameTablePaths = new List<string>();
            var rawNamedMap = await _miProAddinService.Describe<MapResponse>(namedMapPath);

            // When details is null the list stays empty. FillDictionaryWithTableResponses then
            // returns an empty dictionary without a server call.
            if (rawNamedMap.details != null)
            {
                foreach (var layer in rawNamedMap.details.describeMapResponse.MapDescription.layers)
                {
                    //this is a group layer
                    if (String.IsNullOrWhiteSpace(layer.namedTableRef))
                    {
                        var paths = await GetNamedTablePathsFromLayer(layer.name);
                        foreach (var path in paths)
                        {
                            // Duplicates are dropped while first-seen order is kept. List.Contains
                            // compares ordinally, so paths that differ only in case are both kept.
                            if (!nameTablePaths.Contains(path))
                            {
                                nameTablePaths.Add(path);
                            }
                        }
                    }
                    else
                    {
                        if (!nameTablePaths.Contains(layer.namedTableRef))
                        {
                            nameTablePaths.Add(layer.namedTableRef);
                        }
                    }

                }
            }

            return await this.FillDictionaryWithTableResponses(nameTablePaths);
        }

        /// <summary>
        /// Fill a dictionary based on the list of names of tables that is passed in.
        /// </summary>
        /// <param name="namedTablesList"></param>
        /// <returns></returns>
        public async Task<Dictionary<string, TableResponse>> FillDictionaryWithTableResponses(List<string> namedTablesList)
        {
            var serverTables = new Dictionary<string, TableResponse>();
            // With an empty list, no describe request is sent.
            if (namedTablesList.Count > 0)
            {
                var tableResponses = await _miProAddinService.Describe<TableResponse>(namedTablesList);
                foreach (TableResponse tableResponse in tableResponses)
                {
                    // The key is the lowercased data source name. If two tables share a source
                    // ignoring case, only the first response is kept.
                    string lowerName = tableResponse.definition.dataSourceName.ToLowerInvariant();
                    if (!serverTables.ContainsKey(lowerName))
                    {
                        serverTables.Add(lowerName, tableResponse);
                    }
                }
            }
            return serverTables;
        }

        /// <summary>
        /// Gets all contents from a repository path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public async Task<Content[]> GetResourcesForRepositoryPath(string path)
        {
            RepositoryListResponse repositoryListResponse = await _miProAddinService.GetResourcesForRepositoryPath(path);
            return repositoryListResponse.Details.Content;
        }

        /// <summary>
        /// Gets the Named layers associated with a map
        /// </summary>
        /// <param name="mapPath"></param>
        /// <returns></returns>
        public async Task<List<NamedLayer>> GetNamedLayersForMap(string mapPath)
        {
            var map = await this._miProAddinService.Describe<MapResponse>(mapPath);
            // As in LocateNamedTables, a map without details has no layers.
            if (map.details == null)
                return new List<NamedLayer>();
            return map.details.describeMapResponse.MapDescription.layers;
        }

        /// <summary>
        /// Finds a table in a geopackage givent the path, file path and the resource name.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="filepath"></param>
        /// <param name="tableToFind"></param>
        /// <returns>Resource name of the table found.</returns>
        public async Task<string> FindTableInGeoPackage(string path, string filepath, string tableToFind)
        {
            // For example, filepath "data/world.gpkg" and table "roads" give
            // "data/world.gpkg/roads". This is matched case-insensitively, and the server's own
            // spelling of the last segment is returned.
            var tableInGeoPackage = $"{filepath}/{tableToFind}";
            var browsedResponse = await _miProAddinService.BrowseNamedConnectionServerPath(path, filepath);
            // SingleOrDefault throws InvalidOperationException if more than one child matches.
            var found = browsedResponse.Children.SingleOrDefault(childBrowserConnection => childBrowserConnection.Path.Equals(tableInGeoPackage, StringComparison.InvariantCultureIgnoreCase));
            if (found != null)
            {
                var index = found.Path.LastIndexOf("/");
                return found.Path.Substring(index + 1);
            }
            return null;
        }

        /// <summary>
        /// performs a search on resources of tab and shp, given a dataSource, and path in the repository.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="dataSource"></param>
        /// <param name="tableType"></param>
        /// <returns></returns>
        public async Task<List<SearchResponse>> FindNamedTablesThatUseDataSource(string path, string dataSource, TableType tableType)
        {
            string fileType;
            // Native and grid tables search "tab" resources. Any other TableType throws
            // ArgumentException.
            switch (tableType)
            {
                case TableType.Native:
                case TableType.Grid:
                    fileType = "tab";
                    break;
                case TableType.Shape:
                    fileType = "shp";
                    break;
                default:
                    throw new ArgumentException("TableType must be tab or shape");
            }
            {
                return await _miProAddinService.Search(path, dataSource, fileType);
            }
        }

		/// <summary>
		/// Propates the resource permissions.
		/// </summary>
		/// <param name="namedMapPath"></param>
		/// <returns></returns>
		public async Task<HttpContent> PropagateMapPermission(string namedMapPath)
		{
			return await this._namedResourceService.PropagateResourcePermission(namedMapPath);
		}

		#region privates

		private async Task<List<string>> GetNamedTablePathsFromLayer(string layerPath)
        {
            List<string> nameTablePaths = new List<string>();
            var rawLayer = await _miProAddinService.Describe<LayerResponse>(layerPath);
            // A layer that is not a group contributes no paths, and the empty list is returned.
            if (rawLayer.type.Equals(Common.ResourceType.NamedGroupLayer))
            {
                foreach (var layer in rawLayer.details.layer.layer)
                {
                    //this is a group layer
                    if (String.IsNullOrWhiteSpace(layer.namedTableRef))
                    {
                        var paths = await GetNamedTablePathsFromLayer(layer.name);
                        foreach (var path in paths)
                        {
                            if (!nameTablePaths.Contains(path))
                            {
                                nameTablePaths.Add(path);
                            }
                        }
                    }
                    else
                    {
                        if (!nameTablePaths.Contains(layer.namedTableRef))
                        {
                            nameTablePaths.Add(layer.namedTableRef);
                        }
                    }

                }
            }
            return nameTablePaths;
        }

		#endregion

	}
}
