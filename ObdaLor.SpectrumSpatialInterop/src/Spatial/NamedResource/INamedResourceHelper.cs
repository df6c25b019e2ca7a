using Common.debug;
using ObdaLor.MiProInterOp;
using ObdaLor.MiProInterOp.DataSourceAPI;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource {
    /// <summary>
    /// Higher-level helper over the server services, used by the user experience to find
    /// connections, tables, maps and layers and to push map permissions down.
    /// </summary>
    public interface INamedResourceHelper {

        /// <summary>
        /// Used to find a list of Named Connections in a particular folder
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        Task<List<NamedConnection>> GetNamedConnectionsFromServerInFolder(string folder);

        /// <summary>
        /// Used by the user experience to provide a view on the 'already created' Named Connections on
        /// the server, or to determine whether a Named Connection needs to be created.
        /// </summary>
        /// <returns></returns>
        Task<List<NamedConnection>> GetNamedConnectionsFromServer();

        /// <summary>
        /// Used by the user experience to caculated the path of a table of named connection type table.
        /// </summary>
        /// <param name="connectionPath"></param>
        /// <param name="dataSources"></param>
        /// <returns></returns>
        Task<LocateDataSourcesResponse> FindTablesOnServer(string connectionPath, string subPath, List<string> dataSources,
                                                                                     List<string> clientPaths);

        /// <summary>
        /// Used by the user experience to caculated the path of a table of database type table.
        /// </summary>
        /// <param name="connectionPath"></param>
        /// <returns></returns>
        Task<LocateDatabaseDataSourceResponse> FindDatabaseTablesOnServer(string connectionPath, string owner, string dbTableName);

        /// <summary>
        /// Used by the user experience to build a collection of Named Vector Tables that correspond with each of the supplied paths on the server.
        /// </summary>
        /// <param name="namedMapPath"></param>
        /// <returns></returns>
        Task<Dictionary<string, TableResponse>> LocateNamedTables(string namedMapPath);

        /// <summary>
        /// Looks for tableToFind inside the GeoPackage found at path and filepath, and returns the
        /// result as a string.
        /// </summary>
        Task<string> FindTableInGeoPackage(string path, string filepath, string tableToFind);

        /// <summary>
        /// Returns the named layers of the named map at mapPath.
        /// </summary>
        Task<List<NamedLayer>> GetNamedLayersForMap(string mapPath);

        /// <summary>
        /// Unlike the service method of the same name, this returns parsed Content entries rather
        /// than a raw Response.
        /// </summary>
        Task<Content[]> GetResourcesForRepositoryPath(string path);

        /// <summary>
        /// @deprecated
        /// </summary>
        /// <param name="namedTablesList"></param>
        /// <returns></returns>
        Task<Dictionary<string, TableResponse>> FillDictionaryWithTableResponses(List<string> namedTablesList);

        /// <summary>
        /// Return a list of Named Maps that have a Named Vector Table connected to a given Theme or Dataset, based on datasource.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="dataSource"></param>
        /// <param name="tableType"> Type of the table, ie Vector, Raster, Multi-scale etc... </param>
        /// <returns></returns>
        Task<List<SearchResponse>> FindNamedTablesThatUseDataSource(string path, string dataSource, TableType tableType);

        /// <summary>
        /// This method is used to update the given resource and thus the resources permission
        /// </summary>
        /// <param name="namedMapPath"></param>
        /// <returns></returns>
        Task<HttpContent> PropagateMapPermission(string namedMapPath);
    }
}
