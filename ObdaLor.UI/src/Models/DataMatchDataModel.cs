/*
 * Turns the tables, layers and group layers of a MiProMapperInfo into UI containers, matches those
 * tables to named tables on the server, and gives tables, layers, group layers and label sources a
 * folder and full path in the repository. Display rows from GetTableConnectionDisplayModelList
 * start unmatched. FindNamedTablesForMap and the two TryToReuse methods fill server details into
 * rows still unmatched, and they collect the tables they find in two dictionaries kept on the
 * instance. MatchTableConnections then copies each row's server details onto its local table or
 * drops the table. SyncModelWithNamedMapLocation reads those results and the dictionaries to build
 * the paths, then hands the container to a validator, so its result depends on the searches and
 * the match having run first on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ObdaLor.Common.Utils;
using ObdaLor.MiProInterOp;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.MiProInterOp.ObjectInfo.Maps;
using ObdaLor.MiProInterOp.ObjectInfo.Tables;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.UI.DataMatch;
using ObdaLor.UI.Interfaces;
using ObdaLor.UI.Models.Data;
using ObdaLor.UI.Utils;
using ObdaLor.UI.Models.Settings;

namespace ObdaLor.UI.Models
{
    public class DataMatchDataModel
    {
        #region Private Fields

        /// <summary>
        /// Named tables that a sync with Overwrite set places tables from. They are looked up by
        /// lowercased name, so only lower-case keys can match. FindNamedTablesForMap replaces this
        /// dictionary outright, and both reuse searches add any keys missing from it.
        /// </summary>
        private Dictionary<string, TableResponse> _namedTablesForOverride = new Dictionary<string, TableResponse>();
        /// <summary>
        /// Named tables a sync without Overwrite uses for tables already on the server. Only the
        /// reuse searches add to it, and existing keys are never replaced, so entries build up
        /// across calls.
        /// </summary>
        private Dictionary<string, TableResponse> _namedTablesForReuse = new Dictionary<string, TableResponse>();

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Every populate, match and sync method reads or rewrites this container in place.
        /// </summary>
        public UiDataInfoContainer DataInfoContainer;

        #endregion Public Properties
        #region Constructor/Destructor

        /// <summary>
        /// Wraps a container built elsewhere and populates nothing, so the table list is whatever
        /// the container already holds.
        /// </summary>
        public DataMatchDataModel(UiDataInfoContainer container)
        {
            DataInfoContainer = container;
        }

        public DataMatchDataModel(MiProMapperInfo miProMapperInfo)
        {
            DataInfoContainer = new UiDataInfoContainer();
            // The map alias is written to the user settings as a side effect of building the
            // model.
            UserSettings.SetMapName(miProMapperInfo.MapAliasForPlugin);
            PopulateDataInfoContainer(miProMapperInfo);
        }

        /// <summary>
        /// Rebuilds the table list on the same container, and the group layers when the map has
        /// nested groups. The table entries are new objects, so any server matches and paths set on
        /// the previous entries are gone.
        /// </summary>
        public void RePopulateDataModel(MiProMapperInfo mapperInfo)
        {
            PopulateDataInfoContainer(mapperInfo);
        }

        #endregion Constructor/Destructor
        #region Public Methods

        /// <summary>
        /// Adds one table entry per table index, in index order, and gathers group layers only when
        /// the map has any.
        /// </summary>
        private void PopulateDataInfoContainer(MiProMapperInfo miProMapperInfo)
        {
            DataInfoContainer.MiProMapperInfoObject = miProMapperInfo;
            DataInfoContainer.UiTableDataInfoCollection = new List<UiTableDataInfoContainer>();
            for (int index = 0; index < miProMapperInfo.GetTablesCount(); index++)
            {
                DataInfoContainer.UiTableDataInfoCollection.Add(PopulateModel(index, miProMapperInfo));
            }

            if (miProMapperInfo.NestedGroupLayerInfos.Count > 0)
            {
                PopulateGroupLayersInDataInfoContainer(miProMapperInfo.NestedGroupLayerInfos);
            }
        }

        /// <summary>
        /// Builds a fresh flat group-layer list. Each top-level group is walked depth first,
        /// parents before children, and that group's list is then reversed so every nested group
        /// comes before the groups that contain it. Example: A holding B (which holds C) and D
        /// walks as A, B, C, D and is appended as D, C, B, A, with the next top-level group's block
        /// after it.
        /// </summary>
        public void PopulateGroupLayersInDataInfoContainer(List<MiProGroupLayerInfo> nestedGroupLayerInfos)
        {
            DataInfoContainer.UiGroupLayersInfoCollection = new List<UiGroupLayerDataInfoContainer>();
            foreach (MiProGroupLayerInfo groupLayerInfo in nestedGroupLayerInfos)
            {
                List<UiGroupLayerDataInfoContainer> groupLayersList = new List<UiGroupLayerDataInfoContainer>();
                FlattenGroupLayer(groupLayerInfo,groupLayersList);
                groupLayersList.Reverse();
                DataInfoContainer.UiGroupLayersInfoCollection.AddRange(groupLayersList);
            }
        }

        /// <summary>
        /// Adds the group before recursing into its GROUP_LAYERS, giving the parent-first order
        /// that the caller reverses. A null group, including a null child, is skipped.
        /// </summary>
        private void FlattenGroupLayer(MiProGroupLayerInfo groupLayerInfo, List<UiGroupLayerDataInfoContainer> groupLayerInfosList)
        {
            if (groupLayerInfo == null || groupLayerInfosList == null)
            {
                return;
            }
            UiGroupLayerDataInfoContainer uiGroupLayerDataInfoContainer = new UiGroupLayerDataInfoContainer
            {
                MiProGroupLayerInfoObject = groupLayerInfo,
            };
            groupLayerInfosList.Add(uiGroupLayerDataInfoContainer);

            foreach (var childGroup in groupLayerInfo.GROUP_LAYERS)
            {
                FlattenGroupLayer(childGroup, groupLayerInfosList);
            }
        }

        /// <summary>
        /// Builds one table entry and its layer entries. NamedTable and NamedLayer use nested
        /// initializers, which set properties on objects the containers already hold rather than
        /// creating new ones. The repository names start as the table and layer aliases. A thematic
        /// layer is kept only when it is an object theme layer with at least one expression, and
        /// every non-thematic layer is kept.
        /// </summary>
        private UiTableDataInfoContainer PopulateModel(int tableIndex, MiProMapperInfo miProMapperInfo)
        {
            MIProTableInfo miProTableInfo = miProMapperInfo.GetMiProTableInfo(tableIndex);
            List<MiProLayerInfo> miProlayerInfos = miProMapperInfo.GetMiProLayerInfos(miProTableInfo);

            var userTableDataInfo = new UiTableDataInfoContainer
            {
                MiProTableInfoObject = miProTableInfo,
                LocalTablePath = miProTableInfo.TAB_INFO_TABFILE,
                UiLayerDataInfoCollection = new List<UiLayerDataInfoContainer>(),
                OriginalServerTableAlias = miProTableInfo.TABLE_ALIAS,
                NamedTable = {NameInRepository = miProTableInfo.TABLE_ALIAS}
            };

            foreach (MiProLayerInfo miProlayerInfo in miProlayerInfos)
            {
                if (miProlayerInfo.LAYER_INFO_TYPE == MiProLayerInfoType.Thematic && !IsThematicObjectLayer(miProlayerInfo))
                    continue;

                var userLayerDataInfo = new UiLayerDataInfoContainer
                {
                    MiProLayerInfoObject = miProlayerInfo,
                    NamedLayer = {NameInRepository = miProlayerInfo.LAYER_INFO_ALIAS}
                };
                userTableDataInfo.UiLayerDataInfoCollection.Add(userLayerDataInfo);
            }

            return userTableDataInfo;
        }

        /// <summary>
        /// Makes one display row per local table, in container order. Each row is marked as not yet
        /// found on the server so that the search methods will consider it.
        /// </summary>
        public ObservableCollection<TableConnectionDisplayModel> GetTableConnectionDisplayModelList()
        {
            var tableDisplayCollection = new ObservableCollection<TableConnectionDisplayModel>();
            foreach (UiTableDataInfoContainer localTableInfo in DataInfoContainer.UiTableDataInfoCollection)
            {
                var tableInfo = new TableConnectionDisplayModel
                {
                    LocalTableFullPath = localTableInfo.LocalTablePath,
                    LocalTableName = localTableInfo.MiProTableInfoObject.TABLE_ALIAS,
                    LocalTableType = localTableInfo.MiProTableInfoObject.TABLE_TYPE,
                    TableSchemaName = localTableInfo.MiProTableInfoObject.TAB_INFO_SCHEMA_NAME,
                    TableDatabaseTableName = localTableInfo.MiProTableInfoObject.TAB_INFO_DATABASE_TABLE_NAME,
                    TableDatabaseTypeName = localTableInfo.MiProTableInfoObject.TAB_INFO_DATABASE_TYPE_NAME,
                    TableGeopackageTableName = localTableInfo.MiProTableInfoObject.TAB_INFO_GEOPACKAGE_TABLE_NAME,
                    NamedTableExistsOnServer = false
                };
                tableDisplayCollection.Add(tableInfo);
            }
            return tableDisplayCollection;
        }

        /// <summary>
        /// Applies the reviewed rows to the local tables, matching by exact local path. The inner
        /// loop runs backwards so RemoveAt does not shift entries not yet visited, and it keeps
        /// going after a match, so every table sharing the path is handled. A table is removed when
        /// its row says it is not on the server or the user excluded it; otherwise it takes the
        /// row's server details.
        /// </summary>
        public void MatchTableConnections(IEnumerable<TableConnectionDisplayModel> tableDisplayModelCollection)
        {
            foreach (TableConnectionDisplayModel serverTableInfo in tableDisplayModelCollection)
            {
                List<UiTableDataInfoContainer> localTables = DataInfoContainer.UiTableDataInfoCollection;
                for (int loadTableIndex = localTables.Count - 1; loadTableIndex >= 0; loadTableIndex--)
                {
                    if (serverTableInfo.LocalTableFullPath.Equals(localTables[loadTableIndex].LocalTablePath))
                    {
                        if (serverTableInfo.TableExistsOnServer == false)
                        {
                            localTables.RemoveAt(loadTableIndex);
                        }
                        else if (serverTableInfo.UserExcluded)
                        {
                            localTables.RemoveAt(loadTableIndex);
                        }
                        else
                        {
                            localTables[loadTableIndex].ServerTableName = serverTableInfo.ServerTable;
                            localTables[loadTableIndex].ServerTableFolder = serverTableInfo.ServerConnection;
                            // Example: connection C and table T give C, then the spatial-server
                            // separator, then T.
                            localTables[loadTableIndex].ServerTableFullPath =
                                $"{serverTableInfo.ServerConnection}{UserSettings.SpatialServerPathSeparator}{serverTableInfo.ServerTable}";
                            // TableExistsOnServer takes the row's named-table flag, which the sync
                            // later reads to pick the reuse dictionary.
                            localTables[loadTableIndex].TableExistsOnServer = serverTableInfo.NamedTableExistsOnServer;
                            localTables[loadTableIndex].ReadOnly = serverTableInfo.ReadOnly;
                            localTables[loadTableIndex].Volatile = serverTableInfo.Volatile;
                        }
                    }
                }
            }
        }

        #endregion Public Methods
        #region Public Methods

        /// <summary>
        /// Sets a table's repository folder and full path. With a non-empty dictionary, a named
        /// table found under the lowercased tab name keeps its own name as the full path, with the
        /// folder taken as that name minus one item from the end. A table not found there goes
        /// under tableParentFolder. With a null or empty dictionary the table goes under
        /// mapRepoPath instead. Folders are joined to the name by plain concatenation, so they must
        /// already end with the separator.
        /// </summary>
        private void SetNamedTable(UiTableDataInfoContainer userTableInfo, Dictionary<string, TableResponse> tablesDictionary, string mapRepoPath, string tableParentFolder)
        {
            if (tablesDictionary!= null && tablesDictionary.Count > 0)
            {
                TableResponse tableResponse;
                if (tablesDictionary.TryGetValue(userTableInfo.LocalTableTabName.ToLowerInvariant(), out tableResponse))
                {
                    userTableInfo.NamedTable.ParentFolderInRepository = StringUtilities.RemovePathItemsFromEnd(tableResponse.name, UserSettings.SpatialServerPathSeparator, 1);
                    userTableInfo.NamedTable.FullPathInRepository = tableResponse.name;
                }
                else
                {
                    userTableInfo.NamedTable.ParentFolderInRepository = tableParentFolder;
                    userTableInfo.NamedTable.FullPathInRepository = tableParentFolder + userTableInfo.NamedTable.NameInRepository;
                }
            }
            else
            {
                userTableInfo.NamedTable.ParentFolderInRepository = mapRepoPath;
                userTableInfo.NamedTable.FullPathInRepository = mapRepoPath + userTableInfo.NamedTable.NameInRepository;
            }
        }

        /// <summary>
        /// Writes repository locations for the named map and everything under it, then validates
        /// the container. A table goes through SetNamedTable with the override dictionary when the
        /// map is set to overwrite, with the reuse dictionary when the table already exists on the
        /// server, and otherwise goes straight into tableParentFolder. Layers, group layers, the
        /// label layer and label sources all go into the map folder plus the layers folder.
        /// </summary>
        public async Task SyncModelWithNamedMapLocation(
            string mapFullPath,
            string mapParentFolder,
            string tableParentFolder,
            string mapName,
            IUserDataValidator userDataValidator)
        {
            DataInfoContainer.NamedMap.FullPathInRepository = mapFullPath;
            DataInfoContainer.NamedMap.NameInRepository = mapName;
            DataInfoContainer.NamedMap.ParentFolderInRepository = mapParentFolder;
            
            //Sync tables.
            foreach (UiTableDataInfoContainer userTableInfo in DataInfoContainer.UiTableDataInfoCollection)
            {
                if (DataInfoContainer.NamedMap.Overwrite)
                {
                    SetNamedTable(userTableInfo, _namedTablesForOverride, mapParentFolder, tableParentFolder);
                }
                else if (userTableInfo.TableExistsOnServer)
                {
                    SetNamedTable(userTableInfo, _namedTablesForReuse, mapParentFolder, tableParentFolder);
                }
                else
                {
                    // A table with no server match goes into the table folder under its alias,
                    // which PopulateModel set as its repository name.
                    userTableInfo.NamedTable.ParentFolderInRepository = tableParentFolder;
                    userTableInfo.NamedTable.FullPathInRepository = tableParentFolder + userTableInfo.NamedTable.NameInRepository;
                }
                //Sync layers with tables
                foreach (var userLayerDataInfo in userTableInfo.UiLayerDataInfoCollection)
                {
                    // The layer holds the table's own NamedTable object, so it sees the path set
                    // just above.
                    userLayerDataInfo.NamedTableReference = userTableInfo.NamedTable;
                    userLayerDataInfo.NamedLayer.ParentFolderInRepository =
                        mapParentFolder + UserSettings.LayersFolderWithSeparator;
                    userLayerDataInfo.NamedLayer.FullPathInRepository =
                        userLayerDataInfo.NamedLayer.ParentFolderInRepository +
                        userLayerDataInfo.NamedLayer.NameInRepository;
                }
            }

            //Sync Group layers
            if (DataInfoContainer.HasGroupLayers)
            {
                // Group layers take their repository name from GROUPLAYER_INFO_NAME rather than
                // from an alias.
                foreach (UiGroupLayerDataInfoContainer group in DataInfoContainer.UiGroupLayersInfoCollection)
                {
                    group.NamedGroupLayer.ParentFolderInRepository =
                        mapParentFolder + UserSettings.LayersFolderWithSeparator;
                    group.NamedGroupLayer.FullPathInRepository = group.NamedGroupLayer.ParentFolderInRepository +
                        group.MiProGroupLayerInfoObject.GROUPLAYER_INFO_NAME;
                    group.NamedGroupLayer.NameInRepository = group.MiProGroupLayerInfoObject.GROUPLAYER_INFO_NAME;
                }
            }

            //Sync labelling
            if (DataInfoContainer.HasLabelLayer)
            {
                // A new label layer entry replaces any entry from an earlier sync, so repeated
                // syncs do not pile up label sources.
                var labelLayerDataInfo = new UiLabelLayerDataInfoContainer
                {
                    NamedLabelLayer =
                    {
                        NameInRepository = UserSettings.LabelLayerName,
                        ParentFolderInRepository = mapParentFolder + UserSettings.LayersFolderWithSeparator,
                    },
                    UiLabelSourceInfoCollection = new List<UiLabelSourceInfoContainer>(),
                };
                labelLayerDataInfo.NamedLabelLayer.FullPathInRepository =
                    labelLayerDataInfo.NamedLabelLayer.ParentFolderInRepository + UserSettings.LabelLayerName;
                DataInfoContainer.UiLabelLayerDataInfo = labelLayerDataInfo;

                // First pass: keeps only label sources whose name finds a table entry, each
                // pointing at that table's NamedTable. Sources with no table are dropped.
                var labelSourcesWithReferencedTable = new List<UiLabelSourceInfoContainer>();
                foreach (MiProLayerLabelSource miProLabelSourcesInfo in DataInfoContainer.MiProMapperInfoObject.LabelLayer.LABEL_SOURCES)
                {
                    UiTableDataInfoContainer labelSourceTable = ResourcesHelper.FindNamedTableReference(miProLabelSourcesInfo.NAME, DataInfoContainer.UiTableDataInfoCollection);
                    if (labelSourceTable != null)
                    {
                        var userLabelSourceLayerInfo = new UiLabelSourceInfoContainer
                        {
                            MiProLabelSourceInfoObject = miProLabelSourcesInfo,
                            NamedTableReference = labelSourceTable.NamedTable,
                            NamedLabelSource = {
                                ParentFolderInRepository =
                                    mapParentFolder + UserSettings.LayersFolderWithSeparator,
                                NameInRepository = miProLabelSourcesInfo.NAME +
                                                   UserSettings.LabelSourceSuffix
                            },
                        };
                        labelSourcesWithReferencedTable.Add(userLabelSourceLayerInfo);
                    }
                }
                // Second pass: links each layer of the source's table whose LAYER_ID equals the
                // source's LAYER_ID to that source, sets the source's full path, and adds the
                // source to the label layer.
                foreach (UiLabelSourceInfoContainer labelSourceInfo in labelSourcesWithReferencedTable)
                {
                    var labelSourceTable = ResourcesHelper.FindNamedTableReference(labelSourceInfo.MiProLabelSourceInfoObject.NAME, DataInfoContainer.UiTableDataInfoCollection);
                    if (labelSourceTable != null)
                    {
                        foreach (UiLayerDataInfoContainer userLayerDataInfo in labelSourceTable.UiLayerDataInfoCollection)
                        {
                            if (userLayerDataInfo != null && userLayerDataInfo.MiProLayerInfoObject.LAYER_ID ==
                                labelSourceInfo.MiProLabelSourceInfoObject.LAYER_ID)
                            {
                                userLayerDataInfo.NamedLabelSourceReference = labelSourceInfo.NamedLabelSource;
                            }
                        }

                        labelSourceInfo.NamedLabelSource.FullPathInRepository = labelSourceInfo.NamedLabelSource.ParentFolderInRepository + labelSourceInfo.NamedLabelSource.NameInRepository;

                        DataInfoContainer.UiLabelLayerDataInfo.UiLabelSourceInfoCollection.Add(labelSourceInfo);
                    }
                }
            }
            // Validation runs last so it sees every path set above.
            await userDataValidator.ValidateUserData(DataInfoContainer);
        }

        /// <summary>
        /// Replaces the override dictionary with the named tables found for mapPath and fills in
        /// any unmatched rows they match. If anything throws, the count returned is zero, because
        /// it is only assigned once processing ends. The dictionary returned is whatever the field
        /// holds at that point, and rows may already be partly updated.
        /// </summary>
        public async Task<MatchedTablesInfo> FindNamedTablesForMap(string mapPath, IEnumerable<TableConnectionDisplayModel> tableDisplayCollection, INamedResourceHelper namedResourceHelper)
        {
            int numTablesFound = 0;
            
            try
            {
                _namedTablesForOverride = await namedResourceHelper.LocateNamedTables(mapPath);
                numTablesFound = ProcessAndCountTableTypes(_namedTablesForOverride, tableDisplayCollection);
                return new MatchedTablesInfo(numTablesFound, _namedTablesForOverride);
            }
            catch (Exception)
            {
                return new MatchedTablesInfo(numTablesFound, _namedTablesForOverride);
            }
        }

        /// <summary>
        /// Fetches named tables for the given names, merges them into both dictionaries, and
        /// matches unmatched rows against only the newly fetched set. On an exception the count is
        /// zero, and the dictionary is null if the fetch itself failed.
        /// </summary>
        public async Task<MatchedTablesInfo> TryToReuseNamedTablesInFolder(List<string> tableList, IEnumerable<TableConnectionDisplayModel> tableDisplayCollection, INamedResourceHelper namedResourceHelper)
        {
            int numTablesFound = 0;
            Dictionary<string, TableResponse> namedTablesForReuse = null;

            try
            {
                namedTablesForReuse = await namedResourceHelper.FillDictionaryWithTableResponses(tableList);
                foreach (var nameTablePair in namedTablesForReuse)
                {
                    // A key already present keeps its first table, as the rows it matched do.
                    if (!_namedTablesForReuse.ContainsKey(nameTablePair.Key))
                        _namedTablesForReuse.Add(nameTablePair.Key, nameTablePair.Value);
                    // Adding these to the override set as well lets a sync with Overwrite place
                    // these tables too.
                    if (!_namedTablesForOverride.ContainsKey(nameTablePair.Key))
                        _namedTablesForOverride.Add(nameTablePair.Key, nameTablePair.Value);
                }
                // Counts only rows newly matched by this fetch, because rows matched earlier are
                // skipped.
                numTablesFound = ProcessAndCountTableTypes(namedTablesForReuse, tableDisplayCollection);
                return new MatchedTablesInfo(numTablesFound, namedTablesForReuse);
            }
            catch (Exception)
            {
                return new MatchedTablesInfo(numTablesFound, namedTablesForReuse);
            }
        }

        /// <summary>
        /// Searches the whole repository for named tables that use the data source of each
        /// unmatched Native, Grid or Shape row, then fetches and matches them as the folder version
        /// does. There is no try/catch here, so failures reach the caller. With no candidates it
        /// returns a zero count and a null dictionary.
        /// </summary>
        public async Task<MatchedTablesInfo> TryToReuseNamedTablesInRepository(IEnumerable<TableConnectionDisplayModel> tableDisplayCollection, INamedResourceHelper namedResourceHelper)
        {
            int numTablesFound = 0;
            var tableList = new List<string>();
            foreach (TableConnectionDisplayModel tableInfo in tableDisplayCollection)
            {
                if (!tableInfo.NamedTableExistsOnServer && IsTabOrShape(tableInfo.LocalTableType))
                {
                    var searchResults = await namedResourceHelper.FindNamedTablesThatUseDataSource("", tableInfo.LocalTableTabName, tableInfo.LocalTableType);
                    if (searchResults.Count > 0)
                    {
                        // Sample tables are filtered only when there are several results. For
                        // example, results holding one sample and one user table leave the user
                        // table and set no flag, while a single sample result is kept and used.
                        // Two or more remaining results set the flag, and only the first is taken.
                        if (searchResults.Count > 1) //remove sample tables.
                        {
                            searchResults.RemoveAll(e => e.name.StartsWith("/Samples/NamedTables/"));
                            if (searchResults.Count > 1)
                            {
                                tableInfo.MultipleNamedTablesExistOnServer = true;
                            }
                        }
                        if (searchResults.Count > 0)
                        {
                            tableList.Add(searchResults[0].name);
                        }
                    }
                }
            }

            Dictionary<string, TableResponse> namedTablesForReuse = null;

            if (tableList.Count > 0)
            {
                namedTablesForReuse = await namedResourceHelper.FillDictionaryWithTableResponses(tableList);
                foreach (var nameTablePair in namedTablesForReuse)
                {
                    // A key already present keeps its first table, as in the folder version.
                    if (!_namedTablesForReuse.ContainsKey(nameTablePair.Key))
                        _namedTablesForReuse.Add(nameTablePair.Key, nameTablePair.Value);
                    if (!_namedTablesForOverride.ContainsKey(nameTablePair.Key))
                        _namedTablesForOverride.Add(nameTablePair.Key, nameTablePair.Value);
                }
                numTablesFound = ProcessAndCountTableTypes(namedTablesForReuse, tableDisplayCollection);
            }
            return new MatchedTablesInfo(numTablesFound, namedTablesForReuse);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// True for Native, Grid and Shape. Raster, ODBC and every other type return false, so the
        /// repository search skips them.
        /// </summary>
        private bool IsTabOrShape(TableType tableType)
        {
            if (tableType == TableType.Native || 
                tableType == TableType.Grid ||
                tableType == TableType.Shape)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only when the layer has an object theme layer and that theme has at least one
        /// expression.
        /// </summary>
        private bool IsThematicObjectLayer(MiProLayerInfo layer)
        {
            return layer.OBJECT_THEME_LAYER != null && layer.OBJECT_THEME_LAYER.THEME_INFO_EXPRESSIONS_COUNT > 0;
        }

        /// <summary>
        /// Fills server details into each row that is not yet matched and whose name is in the
        /// dictionary with a definition of the right source type, and returns how many rows it
        /// matched. Two rows with the same tab name can both match one entry, and each counts.
        /// Example: three rows, one already matched and the other two found with suitable
        /// definitions, returns 2.
        /// </summary>
        private int ProcessAndCountTableTypes(Dictionary<string, TableResponse> namedTablesDictionary, IEnumerable<TableConnectionDisplayModel> tableDisplayCollection)
        {
            int numTablesFound = 0;
            foreach (TableConnectionDisplayModel tableInfo in tableDisplayCollection)
            {
                if (!tableInfo.NamedTableExistsOnServer)
                {
                    // File tables are matched by tab name against non-jdbc definitions; database
                    // (ODBC) tables are matched by database table name against jdbc ones.
                    if (tableInfo.LocalTableType != TableType.ODBC_Linked && tableInfo.LocalTableType != TableType.ODBC_Live)
                    {
                        TableResponse tableResponse;
                        if (namedTablesDictionary.TryGetValue(tableInfo.LocalTableTabName.ToLowerInvariant(), out tableResponse))
                        {
                            var definition = tableResponse.definition;

                            // A missing definition, or one of the wrong source type, leaves the
                            // row unmatched.
                            if (definition != null && !definition.dataSourceType.Equals("jdbc"))
                            {
                                // Raster rows name the server table as the file name, a slash,
                                // then the data source name; other file tables use the file name
                                // alone.
                                if (tableInfo.LocalTableType == TableType.Raster)
                                {
                                    tableInfo.ServerTablePath = ViewHelper.BracketizeGeopackageMatch(definition.connectionReference, definition.fileName, definition.dataSourceName);
                                    tableInfo.ServerConnection = definition.connectionReference;
                                    tableInfo.ServerTable = definition.fileName + "/" + definition.dataSourceName;
                                }
                                else
                                {
                                    tableInfo.ServerTablePath = ViewHelper.BracketizeFileMatch(definition.connectionReference, definition.fileName);
                                    tableInfo.ServerConnection = definition.connectionReference;
                                    tableInfo.ServerTable = definition.fileName;
                                }
                                tableInfo.NamedTableExistsOnServer = true;
                                tableInfo.NamedTableRefName = tableResponse.name;
                                tableInfo.Volatile = definition.Volatile;
                                tableInfo.ReadOnly = definition.readOnly;
                                numTablesFound++;
                                // When messages is null the comparison is false, so only a
                                // non-empty array flags errors.
                                if (tableResponse.messages?.Length > 0)
                                {
                                    tableInfo.NamedTableHasErrors = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        TableResponse tableResponse;
                        if (namedTablesDictionary.TryGetValue(tableInfo.TableDatabaseTableName.ToLowerInvariant(), out tableResponse))
                        {
                            var definition = tableResponse.definition;
                            if (definition != null && definition.dataSourceType.Equals("jdbc"))
                            {
                                tableInfo.ServerTablePath = ViewHelper.BracketizeDbMatch(definition.connectionReference, definition.schemaName, definition.tableName);
                                tableInfo.ServerConnection = definition.connectionReference;
                                // Database rows name the server table as the schema, a slash, then
                                // the table name.
                                tableInfo.ServerTable = definition.schemaName + "/" + definition.tableName;
                                tableInfo.NamedTableExistsOnServer = true;
                                tableInfo.NamedTableRefName = tableResponse.name;

                                numTablesFound++;
                                if (tableResponse.messages?.Length > 0)
                                {
                                    tableInfo.NamedTableHasErrors = true;
                                }
                                tableInfo.Volatile = definition.Volatile;
                                tableInfo.ReadOnly = definition.readOnly;
                            }
                        }
                    }
                }
            }
            return numTablesFound;
        }

        #endregion Private Methods
    }
}
