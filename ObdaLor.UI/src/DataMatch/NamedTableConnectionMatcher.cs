using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using log4net;


using ObdaLor.Common.Utils.Logging;
using ObdaLor.MiProInterOp;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.UI.Definitions;
using ObdaLor.UI.Utils;

namespace ObdaLor.UI.DataMatch
{
    /// <summary>
    /// Class which when given a set of tables, will connect to the Server, get a list of Named Connections and attempt to match the given table
    /// to a connection existing on the Server. This process and accomplished through the Picking Process as described in the spec. 
    /// </summary>
    public class NamedTableConnectionMatcher
    {
        private readonly INamedResourceHelper _resourceHelper;
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public NamedTableConnectionMatcher(INamedResourceHelper namedResourceHelper)
        {
            this._resourceHelper = namedResourceHelper;
            TotalTables = 0;
            MatchedTables = 0;
            
        }

        /// <summary>
        /// The total count of tables needing a match
        /// </summary>
        public int TotalTables { get; set; }
        /// <summary>
        /// The total number of tables which have been matched so far
        /// </summary>
        public int MatchedTables { get; set; }
        /// <summary>
        /// List of the connections from the Spectrum Spatial Server
        /// </summary>
        public List<OrderedNamedConnection> OrderedNamedConnections { get; set; }

        /// <summary>
        /// Event that subscribers of this class can listen to get updates on matching results for update status messages
        /// </summary>
        public event EventHandler<TableMatchEventArgs> MatchResultEvent;

        /// <summary>
        /// Raise the Match Result for other modules to subscribe to
        /// </summary>
        /// <param name="e"></param>
        private void MatchResults(TableMatchEventArgs e)
        {
            // Raising the event when nobody is subscribed is a no-op. It runs on the caller's
            // thread, which is the same thread that awaits MatchTables.
            if (MatchResultEvent != null)
                MatchResultEvent(this, e);
        }

    
        /// <summary>
        /// Get the connections from the Spectrum Spatial Server
        /// </summary>
        /// <returns></returns>
        public async Task PopulateConnections(List<string> preferedNamedConnections, string preferedFolder = null)
            {
            List<NamedConnection> listOfNamedConnections;

            if (!string.IsNullOrWhiteSpace(preferedFolder))
            {
                listOfNamedConnections = await _resourceHelper.GetNamedConnectionsFromServerInFolder(preferedFolder);
            }
            else
            {
                listOfNamedConnections = await _resourceHelper.GetNamedConnectionsFromServer();
            }

            // This flag is true when preferences are non-empty. Only then are preferred names
            // checked.
            bool hasPrefs = preferedNamedConnections != null && preferedNamedConnections.Count > 0;

            OrderedNamedConnections = new List<OrderedNamedConnection>(listOfNamedConnections.Count);
            foreach (NamedConnection connection in listOfNamedConnections)
            {
                // A connection with no definition, or a blank one, is dropped entirely, so it can
                // never be matched.
                if(connection.Definition != null && !string.IsNullOrWhiteSpace(connection.Definition.ToString()))
                {
                    // A name found in the preferences outranks the sample check. A preferred
                    // sample connection is ranked PREFERRED, not LOW.
                    if (hasPrefs && preferedNamedConnections.Contains(connection.Name))
                    {
                        OrderedNamedConnections.Add(new OrderedNamedConnection(NamedConnectionRank.PREFERRED, connection));
                    }
                    else if (ViewHelper.IsConnectionFromSamples(connection.Name))
                    {
                        OrderedNamedConnections.Add(new OrderedNamedConnection(NamedConnectionRank.LOW, connection));
                    }
                    else
                    {
                        OrderedNamedConnections.Add(new OrderedNamedConnection(NamedConnectionRank.NORMAL, connection));
                    }
                }
            }

            // The sort order comes from OrderedNamedConnection's comparison. This is what makes
            // GetConnectionMatch try higher-ranked connections first.
            OrderedNamedConnections.Sort();
        }
        /// <summary>
        /// Traverse the tables, display the resulting matches as needed, select directories based on matched tables encountered when the traversal is 
        /// completed
        /// </summary>
        /// <param name="tableCollection">Collection of tables to match</param>
        /// <returns></returns>
        public async Task<List<string>> MatchTables(ObservableCollection<TableConnectionDisplayModel> tableCollection)
        {
            List<string> foundNamedConnections = new List<string>();

            foreach (TableConnectionDisplayModel tableDisplayModel in tableCollection)
            {
                // Tables that already exist as named tables on the server are skipped. No match is
                // tried for them and no result event is raised.
                if (!tableDisplayModel.NamedTableExistsOnServer)
                {
                    // OrderedNamedConnections must already be populated by PopulateConnections. If
                    // it is null, GetConnectionMatch throws when it starts iterating.
                    if (await GetConnectionMatch(tableDisplayModel, OrderedNamedConnections))
                    {
                        MatchedTables++;

                        // Each connection name is returned once, even if it matched several
                        // tables.
                        if (!foundNamedConnections.Contains(tableDisplayModel.ServerConnection))
                        {
                            foundNamedConnections.Add(tableDisplayModel.ServerConnection);
                        }

                        // A successful match promotes that connection to PREFERRED. Sorting again
                        // means later tables try it first, so tables from the same source tend to
                        // land on the same connection.
                        OrderedNamedConnections.Sort();
                    }

                    // Display the Match Results Reporting
                    TableMatchEventArgs args = new TableMatchEventArgs
                    {
                        DisplayModel = tableDisplayModel, 
                        MatchString = GetMatchString(false)
                    };
                    
                    // A result event is raised whether or not the match succeeded, so the UI
                    // updates its progress for every table it checks.
                    MatchResults(args);                   
                }                
            }

            return foundNamedConnections;
        }

        /// <summary>
        /// Cleans up match counts for future use
        /// </summary>
        public void Cleanup()
        {
            MatchedTables = 0;
            TotalTables = 0;
        }

        /// <summary>
        /// Display the match results appropriately with the given data
        /// </summary>
        /// <param name="isDone">True if you want the Done message to display, False if you want an in-progress message to display</param>
        /// <returns>The match results to display in the UI</returns>
        public string GetMatchString(bool isDone, bool isOverride=false)
        {
            return ViewHelper.GetMatchString(isDone, MatchedTables, TotalTables, isOverride);
        }


        /// <summary>
        /// Zero out usages
        /// </summary>
        public void ClearUsagesInCurrentDataMatch()
        {
            // Only usage counts are reset here. Ranks raised to PREFERRED during the last match
            // are kept.
            if (OrderedNamedConnections != null)
            {
                foreach (var orderedNamedConnection in OrderedNamedConnections)
                {
                    orderedNamedConnection.UsagesInCurrentDataMatch = 0;
                }
            }
        }

        /// <summary>
        /// Based on the type of table we're getting, we may have to correct its name inorder to match the server properly
        /// </summary>
        /// <param name="type">Type of table we're dealing with</param>
        /// <returns>String form of server file extension</returns>
        private string GetServerExtension(TableType type)
        {
            string extension;
            switch (type)
            {
                //shape file is shp on server
                case TableType.Shape:
                    extension = MiProFileUtilities.ShpFileExtension;
                    break;
                    //gpkg is tab on client so make it gpkg on the server
                case TableType.GeoPackage:
                    extension = MiProFileUtilities.GpkgFileExtension;
                    break;
                default:
                    extension = MiProFileUtilities.TabFileExtension;
                    break;
            }

            return extension;
        }

        /// <summary>
        /// To match a table to the connection on the server, we may have to translate it to a new name based on the type of table
        /// </summary>
        /// <param name="tableInfo"></param>
        /// <returns></returns>
        private string GetServerTableName(TableConnectionDisplayModel tableInfo)
        {
            // The default is the full local path. Only its file name survives later, because the
            // caller strips the directory and extension.
            var tableName = tableInfo.LocalTableFullPath;

            switch (tableInfo.LocalTableType)
            {
                    //for geopackages, get the name of the table inside the geopackage, not the table name of the geopackage
                case TableType.GeoPackage:
                    tableName = MiProFileUtilities.ExtractGpkgNameFromTab(tableInfo.LocalTableName);
                    break;
                    //for shape file get the name of the actual shape file
                case TableType.Shape:
                    tableName = MiProFileUtilities.ExtractFileNameFromTab(tableInfo.LocalTableFullPath);
                    break;
            }

            return tableName;
        }

        /// <summary>
        /// This algorithm performs the actual local to server connection matching, following the Connection Picker method described in the Spec
        /// See the Programming Spec for details on the Picking / Table to Connection Matching algorithm
        /// </summary>
        /// <param name="tableInfo">Table information of the table we want to attempt to match a connection to on the server</param>
        /// <param name="orderedNamedConnections">List of connections on the server to match this table up with</param>
        /// <returns></returns>
        public async Task<bool> GetConnectionMatch(TableConnectionDisplayModel tableInfo, List<OrderedNamedConnection> orderedNamedConnections)
        {            
            //these can be one to many on the server.. we just need one that matches for the given connection on the server
            var srvExtension = GetServerExtension(tableInfo.LocalTableType);
            // This combines the server extension with the local stem. For example, a
            // shapefile-backed table resolving to "roads" is searched for as "roads" plus the shp
            // extension.
            var srvTableName = Path.GetFileNameWithoutExtension(GetServerTableName(tableInfo)); // without extension
            var srvTableWithExtension = srvTableName + srvExtension;            

            var directory = Path.GetDirectoryName(tableInfo.LocalTableFullPath);

            //these local variables are used for client paths
            var tableNameWithExtension = new List<string> { srvTableWithExtension };
            var tablePaths = new List<string> { directory };

            //per stored preferences to be checked first
            foreach (OrderedNamedConnection rankedConnection in orderedNamedConnections)
            {
                // A connection is skipped if it reported any messages, has no definition, or is a
                // URL connection.
                if (rankedConnection.NamedConnection.Messages.Length == 0 &&
                    rankedConnection.NamedConnection.Definition != null &&
                    !IsUnsupportedForDataMatch(rankedConnection.NamedConnection.Definition.ConnectionType))
                {
                    // Non-database tables only consider File connections, and database (ODBC)
                    // tables only consider JDBC connections. Other pairings fall through to
                    // the next connection.
                    if (tableInfo.LocalTableType != TableType.ODBC_Linked && tableInfo.LocalTableType != TableType.ODBC_Live)
                    {
                        //for the non-database case, we'll compare the stemmed out table name to the list of tables on the server
                        if (rankedConnection.NamedConnection.Definition.ConnectionType == BrowseConnectionType.file)
                        {
                            string connectionName = rankedConnection.NamedConnection.Name;
                            try
                            {
                                var itemResults = await _resourceHelper.FindTablesOnServer(connectionName,"",tableNameWithExtension, tablePaths);
                                var datasourceItems = itemResults.datasourceItems;

                                foreach (DataSourceItems dsi in datasourceItems)
                                {
                                    // The server may return several items, so only an exact name
                                    // match is accepted, ignoring case.
                                    if (dsi.name.Equals(srvTableWithExtension, StringComparison.OrdinalIgnoreCase))
                                    {
                                        if (tableInfo.LocalTableType == TableType.GeoPackage)
                                        {
                                            // A failure while looking inside one package is
                                            // logged, and the search moves on to the next item
                                            // rather than abandoning the connection.
                                            try
                                            {
                                                string tableInGeoPackage = tableInfo.TableGeopackageTableName;

                                                var gpkgTableName =
                                                    await
                                                    _resourceHelper.FindTableInGeoPackage(
                                                        connectionName,
                                                        dsi.subPath,
                                                        tableInGeoPackage);
                                                if (gpkgTableName != null)
                                                {
                                                    tableInfo.ServerTablePath =
                                                        ViewHelper.BracketizeGeopackageMatch(
                                                            rankedConnection.NamedConnection.Name,
                                                            dsi.subPath,
                                                            tableInGeoPackage);
                                                    tableInfo.ServerConnection =
                                                        rankedConnection.NamedConnection.Name;
                                                    // The server table is the package subpath joined by
                                                    // "/" to the table name returned by the lookup
                                                    // inside the package.
                                                    tableInfo.ServerTable =
                                                        dsi.subPath + "/" + gpkgTableName;
                                                    rankedConnection.Rank = NamedConnectionRank.PREFERRED;
                                                    rankedConnection.UsagesInCurrentDataMatch++;

                                                    tableInfo.TableExistsOnServer = true;
                                                    return true;
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                Log.Error(e.Message);
                                            }
                                        }
                                        else
                                        {
                                            tableInfo.ServerTablePath =
                                                ViewHelper.BracketizeFileMatch(rankedConnection.NamedConnection.Name,
                                                                               dsi.subPath);
                                            tableInfo.ServerConnection = rankedConnection.NamedConnection.Name;
                                            tableInfo.ServerTable = dsi.subPath;
                                            rankedConnection.Rank = NamedConnectionRank.PREFERRED;
                                            rankedConnection.UsagesInCurrentDataMatch++;

                                            tableInfo.TableExistsOnServer = true;
                                            return true;
                                        }
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                Log.Error(exc.Message);
                            }



                        }


                    }
                    else if (rankedConnection.NamedConnection.Definition.ConnectionType == BrowseConnectionType.jdbc)
                    {
                        // verify the SchemaName, TableName

                        var jdbcDefinition = (JdbcDefinition)rankedConnection.NamedConnection.Definition;
                        if (ConnectionHasCompatibleDBType(tableInfo.TableDatabaseTypeName, jdbcDefinition.DbType))
                        {
                            var connectionName = rankedConnection.NamedConnection.Name;
                            var schemaName = tableInfo.TableSchemaName;
                            var tableName = tableInfo.TableDatabaseTableName;

                            // A database table without both a schema and a table name cannot be
                            // looked up. That connection is skipped after logging.
                            if (string.IsNullOrWhiteSpace(schemaName) || string.IsNullOrWhiteSpace(tableName))
                            {
                                Log.Error(LoggingStrings.L1077);
                                Log.Debug(string.IsNullOrEmpty(schemaName)
                                              ? LoggingStrings.L1078
                                              : LoggingStrings.L1079 + schemaName);
                                Log.Debug(string.IsNullOrEmpty(tableName)
                                              ? LoggingStrings.L1080
                                              : LoggingStrings.L1081 + tableName);
                            }
                            else
                            {
                                try
                                {
                                    var itemResults = await _resourceHelper.FindDatabaseTablesOnServer(connectionName, schemaName, tableName);
                                    var dbDataSourceItems = itemResults.datasourceItems;
                                    // The first item returned is taken as the match. Any further
                                    // items are ignored.
                                    foreach (DatabaseDataSourceItems dsi in dbDataSourceItems)
                                    {
                                        tableInfo.ServerTablePath = ViewHelper.BracketizeDbMatch(rankedConnection.NamedConnection.Name,
                                                                                                dsi.owner,
                                                                                                dsi.tablename);
                                        tableInfo.ServerConnection = rankedConnection.NamedConnection.Name;
                                        tableInfo.ServerTable = dsi.owner + "/" + dsi.tablename;
                                        rankedConnection.Rank = NamedConnectionRank.PREFERRED;
                                        rankedConnection.UsagesInCurrentDataMatch++;

                                        tableInfo.TableExistsOnServer = true;
                                        return true;
                                    }
                                }
                                catch (Exception exc)
                                {
                                    Log.Error(exc.Message);
                                }
                            }
                        }  
                    }
                }
            }

            // for some reason, we were not able to find the corresponding named table on the server
            tableInfo.TableExistsOnServer = false;
            return false;
        }

        private bool IsUnsupportedForDataMatch(BrowseConnectionType connectionType)
        {
            return connectionType == BrowseConnectionType.url;
        }


        /// <summary>
        /// Check Database type is compatible with expected compatible one
        /// </summary> 
        /// <param name="clientDbType">Client database type</param>
        /// <param name="serverDbType">Server database type</param>
        /// <returns>Boolean indicating database types are compatible</returns>
        private bool ConnectionHasCompatibleDBType(string clientDbType, string serverDbType)
        {
            // A null client type, or a type not listed below, counts as compatible with any server
            // database type. Only the three listed types are strictly checked.
            if (clientDbType != null)
            {
                switch (clientDbType)
                {
                    //handle oracle
                    case "Oracle_Spatial":
                        {
                            if (string.Equals(serverDbType, "oracle", StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                            return false;
                        }
                    //handle sql server
                    case "Microsoft SQL Server":
                        {
                            if (string.Equals(serverDbType, "sqlserver", StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                            return false;
                        }
                    //handle postgis
                    case "PostgreSQL PGIS":
                        {
                            if (string.Equals(serverDbType, "postgis", StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                            return false;
                        }
                }

            }
            return true;
        }

    }
}
