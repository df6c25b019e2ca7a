/*
 * Reads one map window's settings and layer structure through the interop helpers and keeps them
 * as a snapshot. The main constructor calls Populate, which switches the session coordinate system
 * and distance units to the map's, reads the mapper values, and builds the accepted layers, their
 * tables and then the group-layer tree. It restores the session settings in a finally block.
 * Layers, tables and the label layer report unsupported features into one shared collector.
 * Afterwards RemoveLayers prunes given layers from the group tree, the table map, the flat list
 * and the label layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using log4net;
using ObdaLor.Common;
using ObdaLor.Common.Utils;
using ObdaLor.Common.Utils.Logging;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.MiProInterOp.ObjectInfo.Tables;
using ObdaLor.Common.Properties;

namespace ObdaLor.MiProInterOp.ObjectInfo.Maps
{
    /// <summary>
    /// Snapshot of one map window; the parameterless constructor leaves every collection empty and
    /// every property at its default, while the full constructor fills everything once through
    /// Populate.
    /// </summary>
    public class MiProMapperInfo
    {
        #region Members

        /// <summary>
        /// Per-class logger; the constructor also hands it to the shared not-supported collector so
        /// its records go to the same log.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared collector of unsupported-feature records; it is passed into each MiProLayerInfo
        /// and the label layer so all reports land in one place, and it is exposed as ErrorsInMap.
        /// </summary>
        private readonly MiProMapperNotSupportedInfos _miProMapperNotSupportedInfos;
        private readonly int _windowId;
        /// <summary>
        /// Table to the layers drawn from it, in the order they were accepted; keys are found by
        /// alias through a linear search in GetTableInfo, and index access through ElementAt
        /// follows the dictionary's enumeration order.
        /// </summary>
        private readonly Dictionary<MIProTableInfo, List<MiProLayerInfo>> _tableToLayersDictionary = new Dictionary<MIProTableInfo, List<MiProLayerInfo>>();
        /// <summary>
        /// Flat list of accepted layers only; it is reversed at the end of PopulateLayersAndTables,
        /// so it runs from the highest layer index down to 1.
        /// </summary>
        private readonly List<MiProLayerInfo> _layerInfos = new List<MiProLayerInfo>();
        /// <summary>
        /// Layer ID to accepted layer; PopulateGroupLayers uses it so that only layers accepted in
        /// PopulateLayersAndTables are attached to groups.
        /// </summary>
        private readonly Dictionary<int, MiProLayerInfo> _layerIdToLayerInfoDictionary = new Dictionary<int, MiProLayerInfo>();
        /// <summary>
        /// Group-layer index to group info, filled as group entries are met in list order; a child
        /// can only find its parent here if the parent came earlier in the list.
        /// </summary>
        private readonly Dictionary<int, MiProGroupLayerInfo> _groupLayerIdToGroupLayerInfosDictionary = new Dictionary<int, MiProGroupLayerInfo>();
        /// <summary>
        /// Group layers whose parent group ID is 0; nested groups hang below these through
        /// GROUP_LAYERS.
        /// </summary>
        private List<MiProGroupLayerInfo> _nestedGroupLayerInfos = new List<MiProGroupLayerInfo>();

        /// <summary>
        /// Ratio used when the zoom is zero or UseScale is false; being public, static and
        /// writable, a change affects every instance populated afterwards.
        /// </summary>
        public static double DEFAULT_SCALE_TO_ZOOM_RATIO = 1.0;
        #endregion

        public MiProMapperInfo()
        {
        }

        /// <summary>
        /// Takes MapAlias from GetSelectedMapWindowAlias rather than from windowId, then delegates
        /// to the full constructor.
        /// </summary>
        public MiProMapperInfo(int windowId, MiProMapperNotSupportedInfos miProMapperNotSupportedInfos, bool useScale = false, bool useFriendlyName = false)
            : this(windowId, MiProMapInterop.GetSelectedMapWindowAlias(), miProMapperNotSupportedInfos, useScale,
                   useFriendlyName)
        {
        }

        /// <summary>
        /// Assigns the logger, the flags and the alias before Populate, because Populate reads
        /// UseScale, UseFriendlyName and MapAlias and reports into the collector; a null collector
        /// throws at the Log assignment, before anything is read.
        /// </summary>
        public MiProMapperInfo(int windowId, string mapAlias, MiProMapperNotSupportedInfos miProMapperNotSupportedInfos,
            bool useScale, bool useFriendlyName)
        {
            _windowId = windowId;
            _miProMapperNotSupportedInfos = miProMapperNotSupportedInfos;
            _miProMapperNotSupportedInfos.Log = Log;
            UseScale = useScale;
            UseFriendlyName = useFriendlyName;
            MapAlias = mapAlias;
            Populate();
        }

        public int WindowId
        {
            get
            {
                return _windowId;
            }
        }

        public virtual bool UseScale
        { get; }

        public virtual bool UseFriendlyName
        { get; }

        public MiProMapperNotSupportedInfos ErrorsInMap
        {
            get { return _miProMapperNotSupportedInfos; }
        }

        #region Public

        /// <summary>
        /// Reads every mapper value, computes the scale ratio, builds layers and tables before
        /// group layers, adds map-level unsupported records and creates the label layer, always
        /// restoring the session settings it changed.
        /// </summary>
        private void Populate()
        {
            // These stay empty until the current values are read, so the finally block only
            // restores settings that were actually captured; if an exception occurs before a read,
            // that session setting is left as it was.
            string sessionCoordinateSystem = string.Empty;
            string sessionDistanceUnits = string.Empty;
            try
            {
                sessionCoordinateSystem = InteropHelper.GetSessionCoordSys();
                InteropHelper.CurrentSessionCoordinateSystem = sessionCoordinateSystem;
                // The session coordinate system is switched to the map's clause, so every value
                // read after this point is read while the map's system is in effect.
                MapCoordSysClause = MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_COORDSYS_CLAUSE);
                InteropHelper.SetSessionCoordSys(MapCoordSysClause);
                sessionDistanceUnits = InteropHelper.GetSessionDistanceUnit();
                // Same pattern for distance units: the previous session unit is saved first, then
                // replaced with the map's unit.
                MapDistanceUnits = MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_DISTANCE_UNITS);
                InteropHelper.SetSessionDistanceUnit(MapDistanceUnits);

                MapZoom = TypesUtils.GetDouble(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_ZOOM));
                MapScale = TypesUtils.GetDouble(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_SCALE));
                ScaleToZoomRatio = DEFAULT_SCALE_TO_ZOOM_RATIO;
                // The ratio is only computed for a nonzero zoom, because the zoom is the divisor;
                // with zoom 0 CartographicScale keeps its previous value and the ratio stays at
                // the default.
                if (Math.Abs(MapZoom - 0.0) > Double.Epsilon)
                {
                    // Example: MapScale 50000, MapZoom 10 and a unitFactor of 2 give miproScale
                    // 5000, scaleToZoomRatio 10000 and CartographicScale 100000.
                    double miproScale = MapScale / MapZoom;
                    string paperUnits = InteropHelper.GetSessionPaperUnit();
                    double unitFactor = InteropHelper.ConvertUnits(1, paperUnits, MapDistanceUnits);
                    double scaleToZoomRatio = miproScale * unitFactor;
                    CartographicScale = scaleToZoomRatio * MapZoom;
                    // CartographicScale is always set for a nonzero zoom, but the computed ratio
                    // replaces the default only when UseScale is true; each MiProLayerInfo
                    // receives ScaleToZoomRatio.
                    if (UseScale)
                    {
                        ScaleToZoomRatio = scaleToZoomRatio;
                    }
                }

                MapCenterX = TypesUtils.GetDouble(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_CENTERX));
                MapCenterY = TypesUtils.GetDouble(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_CENTERY));
                MapMinX = TypesUtils.GetDouble(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_MINX));
                MapMinY = TypesUtils.GetDouble(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_MINY));
                MapMaxX = TypesUtils.GetDouble(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_MAXX));
                MapMaxY = TypesUtils.GetDouble(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_MAXY));
                // This is the raw layer count used as the loop bound in PopulateLayersAndTables,
                // which later overwrites it with the number of accepted layers.
                MapLayers = TypesUtils.GetInt(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_LAYERS));
                MapEditLayer = TypesUtils.GetInt(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_EDITLAYER));
                MapXYUnits = MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_XYUNITS);
                MapAreaUnits = MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_AREAUNITS);
                MapScrollBars = TypesUtils.GetBoolean(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_SCROLLBARS));
                MapDisplay = TypesUtils.GetInt(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_DISPLAY));
                MapNumberOfThematics = TypesUtils.GetInt(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_NTHEMATICS));

                // Derived from the clause read earlier rather than read from the window again.
                MapCoordSys = InteropHelper.GetCoordsysWithCodeSpaceName(MapCoordSysClause);
                MapCoordSysName = MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_COORDSYS_NAME);
                MapMoveDuplicateNodes = TypesUtils.GetInt(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_MOVEDUPLICATENODES));
                MapCalculationType = TypesUtils.GetInt(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_CALCULATIONTYPE));
                MapDisplayCoordinatesUnit = TypesUtils.GetInt(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_DISPLAYCOORDINATESUNIT));
                MapCoordsysClauseWithBounds = MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_COORDSYSCLAUSEWITHBOUNDS);
                MapClipType = TypesUtils.GetInt(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_CLIPTYPE));
                MapClipRegion = MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_CLIPREGION);
                MapReprojection = MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_REPROJECTION);
                MapResampling = MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_RESAMPLING);
                MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.PINF_MAX_GROUP_TITLE_LENGTH);
                MapAllLayersCount = TypesUtils.GetInt(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.PINF_ALL_LAYERS_COUNT));
                MapAllGroupLayersCount = TypesUtils.GetInt(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.PINF_ALL_GROUP_LAYERS_COUNT));
                MapLabelsSelectable = TypesUtils.GetBoolean(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_LABELSSELECTABLE));

                MapAdornmentsCount = TypesUtils.GetInt(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.PINF_ADORNMENTS_COUNT));
                HasCustomLabels = TypesUtils.GetBoolean(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.MAP_INFO_HAS_CUSTOM_LABELS));

                // Layers must come first: PopulateGroupLayers only attaches layers it finds in the
                // layer-ID dictionary filled here.
                PopulateLayersAndTables();
                PopulateGroupLayers();

                // Map-level records only; custom labels and adornments do not stop population.
                if (HasCustomLabels)
                {
                    var customLabelStatusInfo = new MiProNotSupportedStatusInfo(Resources.Unsupported_Custom_Labels_Title,
                                                                                Resources.Unsupported_Custom_Labels,
                                                                                MapAlias,
                                                                                Resources.
                                                                                    Unsupported_Custom_Labels_Suggestion,
                                                                                null);
                    _miProMapperNotSupportedInfos.AddMapUnsupportedInfo(customLabelStatusInfo);
                }

                // Any nonzero adornment count is reported with the scale bar resources.
                if (MapAdornmentsCount > 0)
                {
                    var scaleBarStatusInfo = new MiProNotSupportedStatusInfo(Resources.Unsupported_Scale_Bar_Title,
                                                                             Resources.Unsupported_Scale_Bar,
                                                                             MapAlias,
                                                                             Resources.
                                                                                 Unsupported_Scale_Bar_Suggestion, null);
                    _miProMapperNotSupportedInfos.AddMapUnsupportedInfo(scaleBarStatusInfo);
                }

                // Built after layers and groups because it receives this object; it is kept only
                // when it has at least one label source, otherwise LabelLayer stays null, which
                // RemoveLayers checks.
                MiProLabelLayer miProLabelLayer = new MiProLabelLayer(this, _miProMapperNotSupportedInfos);
                if (miProLabelLayer.LABEL_SOURCES.Count > 0)
                {
                    LabelLayer = miProLabelLayer;
                }
            }
            finally
            {
                // Restores the session coordinate system, whether population finished or threw.
                if (!String.IsNullOrEmpty(sessionCoordinateSystem))
                {
                    InteropHelper.SetSessionCoordSys(sessionCoordinateSystem);
                }
                if (!string.IsNullOrEmpty(sessionDistanceUnits))
                {
                    InteropHelper.SetSessionDistanceUnit(sessionDistanceUnits);
                }
            }
        }

        /// <summary>
        /// Builds one "* error" line per status record across all layers with unsupported records;
        /// the message box is shown only when at least one line exists.
        /// </summary>
        private void DisplayIncompatibleLayers()
        {
            string message = string.Empty;
            var count = _miProMapperNotSupportedInfos.NotSupportedLayerInfos.Count;
            for (int i = 0; i < count; i++)
            {
                var layerInfo = _miProMapperNotSupportedInfos.NotSupportedLayerInfos.Keys.ElementAt(i);
                foreach (var miProNotSupportedStatusInfo in _miProMapperNotSupportedInfos.NotSupportedLayerInfos[layerInfo])
                {
                    message += "* " + miProNotSupportedStatusInfo.Error;
                    message += "\n";
                }
            }

            if (!string.IsNullOrEmpty(message))
            {
                System.Windows.MessageBox.Show(message);
            }
        }

        /// <summary>
        /// Order: group tree first, then table map and flat list, then label sources; layers are
        /// matched by LAYER_ID, not by reference, and a null or empty list does nothing.
        /// </summary>
        public void RemoveLayers(List<MiProLayerInfo> layerInfos)
        {
            if (layerInfos == null || layerInfos.Count == 0) return;
            RemoveLayersFromGroupLayers(layerInfos);
            RemoveLayersFromListOfLayers(layerInfos);
            if (LabelLayer == null) return;
            LabelLayer.RemoveLabelSources(layerInfos);
        }

        /// <summary>
        /// Removes the given layers from each table's list and drops tables left with no layers,
        /// then removes them from the flat list.
        /// </summary>
        private void RemoveLayersFromListOfLayers(List<MiProLayerInfo> layerInfos)
        {
            // Walks keys by index from last to first so that removing an emptied table does not
            // move keys still to be visited; removing a key during a foreach over Keys would
            // throw.
            for (var i = _tableToLayersDictionary.Keys.Count - 1; i >= 0; i--)
            {
                var miProTableInfo = _tableToLayersDictionary.Keys.ElementAt(i);
                // The list returned is the dictionary's own list, so RemoveLayer edits it in
                // place.
                List<MiProLayerInfo> miProLayerInfos = GetMiProLayerInfos(miProTableInfo);
                if (miProLayerInfos == null || miProLayerInfos.Count <= 0) continue;

                foreach (MiProLayerInfo layerInfo in layerInfos)
                {
                    RemoveLayer(miProLayerInfos, layerInfo.LAYER_ID);
                }

                // Dropping an emptied table changes GetTablesCount and shifts the indexes used by
                // GetMiProTableInfo.
                if (miProLayerInfos.Count == 0)
                {
                    _tableToLayersDictionary.Remove(miProTableInfo);
                }
            }

            foreach (var layerInfo in layerInfos)
            {
                RemoveLayer(_layerInfos, layerInfo.LAYER_ID);
            }
        }

        /// <summary>
        /// RemoveAll drops every entry with the ID, duplicates included; a negative ID, a null list
        /// or an empty list is ignored.
        /// </summary>
        private static void RemoveLayer(List<MiProLayerInfo> layerInfos, int layerId)
        {
            if (layerInfos == null || layerInfos.Count == 0 || layerId < 0) return;

            layerInfos.RemoveAll(layerInfo => layerInfo.LAYER_ID == layerId);
        }

        /// <summary>
        /// Starts at top-level groups; nested groups are reached through recursion in the static
        /// overload.
        /// </summary>
        private void RemoveLayersFromGroupLayers(List<MiProLayerInfo> layerInfos)
        {
            if (layerInfos == null || layerInfos.Count == 0) return;

            foreach (MiProGroupLayerInfo groupLayerInfo in _nestedGroupLayerInfos)
            {
                RemoveLayers(layerInfos, groupLayerInfo);
            }
        }

        /// <summary>
        /// Depth-first: removes matching layers from this group, then recurses into each child
        /// group; groups left empty stay in the tree.
        /// </summary>
        private static void RemoveLayers(List<MiProLayerInfo> layerInfos, MiProGroupLayerInfo groupLayerInfo)
        {
            if (layerInfos == null || layerInfos.Count == 0 || groupLayerInfo == null) return;
            if (groupLayerInfo.LAYERS.Count > 0)
            {
                foreach (MiProLayerInfo layerInfo in layerInfos)
                {
                    RemoveLayer(groupLayerInfo.LAYERS, layerInfo.LAYER_ID);
                }
            }
            if (groupLayerInfo.GROUP_LAYERS.Count > 0)
            {
                foreach (MiProGroupLayerInfo childGroupLayerInfo in groupLayerInfo.GROUP_LAYERS)
                {
                    RemoveLayers(layerInfos, childGroupLayerInfo);
                }
            }
        }

        /// <summary>
        /// population tree order
        /// </summary>
        private void PopulateGroupLayers()
        {
            // Walks the whole layer list in list order, group entries included, using a fresh
            // count read from the window rather than MapLayers.
            Log.Info(LoggingStrings.L1002);
            int count = TypesUtils.GetInt(MiProMapInterop.MapperInfo(_windowId, (int)MiProMapInterop.MapperInfoCode.PINF_ALL_LAYERS_COUNT));
            for (int i = 1; i <= count; i++)
            {
                // The entry type picks the branch; entries of any other type are ignored.
                int layerInfoTypeAux = TypesUtils.GetInt(MiProLayerInterop.LayerListInfo(_windowId, i, (int)MiProLayerInterop.LayerListInfoCode.LAYERLIST_INFO_TYPE));
                if (layerInfoTypeAux == (int)MiProLayerInterop.LayerListInfoCode.LAYERLIST_INFO_TYPE_NORMAL)
                {
                    int layerInfoLayerIdAux = TypesUtils.GetInt(MiProLayerInterop.LayerListInfo(_windowId, i, (int)MiProLayerInterop.LayerListInfoCode.LAYERLIST_INFO_LAYERID));
                    MiProLayerInfo miProLayerInfo;
                    // Layers rejected in PopulateLayersAndTables are not in the dictionary, so the
                    // lookup yields null and they are skipped.
                    _layerIdToLayerInfoDictionary.TryGetValue(layerInfoLayerIdAux, out miProLayerInfo);
                    if (miProLayerInfo != null)
                    {
                        // Layers with parent ID 0 are not attached to any group; they appear only
                        // in LayerInfos.
                        if (miProLayerInfo.LAYER_INFO_PARENT_GROUP_ID != 0)
                        {
                            bool skipThisLayer;
                            // Validation runs again with logInfo false so no second unsupported
                            // record is added for the same layer.
                            ValidateLayerType(miProLayerInfo, false, out skipThisLayer);
                            if (!skipThisLayer)
                            {
                                bool validTable;
                                ValidateLayerTable(miProLayerInfo, false, out validTable);
                                if (validTable)
                                {
                                    MiProGroupLayerInfo parentGroupLayerInfo;
                                    // If the parent group has not been registered yet, the layer
                                    // is silently not attached.
                                    _groupLayerIdToGroupLayerInfosDictionary.TryGetValue(miProLayerInfo.LAYER_INFO_PARENT_GROUP_ID, out parentGroupLayerInfo);
                                    if (parentGroupLayerInfo != null)
                                    {
                                        parentGroupLayerInfo.LAYERS.Add(miProLayerInfo);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (layerInfoTypeAux == (int)MiProLayerInterop.LayerListInfoCode.LAYERLIST_INFO_TYPE_GROUPLAYER)
                {
                    int layerListInfoGroupLayerIdAux = TypesUtils.GetInt(MiProLayerInterop.LayerListInfo(_windowId, i, (int)MiProLayerInterop.LayerListInfoCode.LAYERLIST_INFO_GROUPLAYERINDEX));
                    // The group-layer index from the list is both the dictionary key and the value
                    // that children compare against their parent group ID.
                    var groupLayerInfo = new MiProGroupLayerInfo(_windowId, layerListInfoGroupLayerIdAux);
                    int parentGroupId = groupLayerInfo.GROUPLAYER_INFO_PARENT_GROUP_ID;
                    // A child is attached only when its parent is already registered; otherwise it
                    // is in no list at all.
                    if (parentGroupId != 0)
                    {
                        MiProGroupLayerInfo parentGroupLayerInfo;
                        _groupLayerIdToGroupLayerInfosDictionary.TryGetValue(parentGroupId, out parentGroupLayerInfo);
                        if (parentGroupLayerInfo != null)
                        {
                            parentGroupLayerInfo.GROUP_LAYERS.Add(groupLayerInfo);
                        }
                    }
                    else
                    {
                        _nestedGroupLayerInfos.Add(groupLayerInfo);
                    }
                    // Dictionary.Add throws ArgumentException if the same group index appears
                    // twice.
                    _groupLayerIdToGroupLayerInfosDictionary.Add(layerListInfoGroupLayerIdAux, groupLayerInfo);

                }
            }
        }

        /// <summary>
        /// Returns false when the group or any ancestor has display off; an unknown ID, or one at
        /// or below 0, yields an empty chain and so returns true.
        /// </summary>
        public virtual bool IsGroupLayerVisible(int groupLayerId)
        {
            var parentGroupLayerInfos = new List<MiProGroupLayerInfo>();
            GetParentGroupLayerInfos(groupLayerId, parentGroupLayerInfos);
            foreach (MiProGroupLayerInfo groupLayerInfo in parentGroupLayerInfos)
            {
                if (!groupLayerInfo.GROUPLAYER_INFO_DISPLAY)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds the group itself first, then follows GROUPLAYER_INFO_PARENT_GROUP_ID upward, adding
        /// each ancestor until a parent ID of 0 or an unregistered ID ends the chain.
        /// </summary>
        private void GetParentGroupLayerInfos(int groupLayerId, List<MiProGroupLayerInfo> parentGroupLayerInfos)
        {
            if (groupLayerId <= 0 || parentGroupLayerInfos == null) return;

            MiProGroupLayerInfo parentGroupLayerInfo;
            _groupLayerIdToGroupLayerInfosDictionary.TryGetValue(groupLayerId, out parentGroupLayerInfo);
            if (parentGroupLayerInfo != null)
            {
                parentGroupLayerInfos.Add(parentGroupLayerInfo);
                if (parentGroupLayerInfo.GROUPLAYER_INFO_PARENT_GROUP_ID != 0)
                {
                    GetParentGroupLayerInfos(parentGroupLayerInfo.GROUPLAYER_INFO_PARENT_GROUP_ID, parentGroupLayerInfos);
                }
            }
        }

        /// <summary>
        /// Counts distinct tables of accepted layers, after any removals.
        /// </summary>
        public virtual int GetTablesCount()
        {
            return _tableToLayersDictionary.Keys.Count;
        }

        /// <summary>
        /// Index order is the dictionary's enumeration order; an index outside 0..count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public MIProTableInfo GetMiProTableInfo(int index)
        {
            if (index < 0 || index >= _tableToLayersDictionary.Keys.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            return _tableToLayersDictionary.Keys.ElementAt(index);
        }

        /// <summary>
        /// Returns the live list for the table, or null for a table not in the map, since
        /// TryGetValue leaves the default; callers that change the list change this object.
        /// </summary>
        public List<MiProLayerInfo> GetMiProLayerInfos(MIProTableInfo miProTableInfo)
        {
            if (miProTableInfo == null)
            {
                throw new ArgumentNullException("miProTableInfo");
            }
            List<MiProLayerInfo> miProLayerInfos;
            _tableToLayersDictionary.TryGetValue(miProTableInfo, out miProLayerInfos);
            return miProLayerInfos;
        }

        /// <summary>
        /// Turns the abbreviation in MapDistanceUnits into an upper-case unit name, e.g. "nmi"
        /// gives "NAUTICAL_MILE"; a null or unknown value matches no case and returns "MI".
        /// </summary>
        public virtual string GetSpatialServerDistanceUnits()
        {
            switch (MapDistanceUnits)
            {
                case "ch":
                    return "CHAIN";
                case "cm":
                    return "CENTIMETER";
                case "ft":
                    return "FOOT";
                case "in":
                    return "INCH";
                case "km":
                    return "KILOMETER";
                case "li":
                    return "LINK";
                case "m":
                    return "METER";
                case "mi":
                    return "MILE";
                case "mm":
                    return "MILLIMETER";
                case "nmi":
                    return "NAUTICAL_MILE";
                case "rd":
                    return "ROD";
                case "survey ft":
                    return "SURVEY_FOOT";
                case "yd":
                    return "YARD";
            }
            return "MI";
        }
        #endregion

        #region Private
        /// <summary>
        /// Checks layer 0, then reads layers 1..MapLayers, keeps only those passing the type and
        /// table checks, indexes them by table and by ID, and finally sets MapLayers to the
        /// accepted count.
        /// </summary>
        private void PopulateLayersAndTables()
        {
            Log.Info(LoggingStrings.L1003);
            // Layer 0 is checked only for a cosmetic table; if it has one, it is reported as
            // unsupported but never added to any collection.
            bool baseLayerIsCosmeticLayer = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(MiProLayerInterop.LayerInfo(_windowId, 0, (int)MiProLayerInterop.LayerInfoCode.LAYER_INFO_NAME), (int)MiProTableInterop.TableInfoCode.TABLE_INFO_COSMETIC));
            if (baseLayerIsCosmeticLayer)
            {
                var miProLayerInfo = new MiProLayerInfo(_windowId, 0, _miProMapperNotSupportedInfos, ScaleToZoomRatio, UseScale);
                miProLayerInfo.CARTOGRAPHIC_SCALE = CartographicScale;
                var statusInfo = new MiProNotSupportedStatusInfo(Resources.Unsupported_Layer_Cosmetic_Title, Resources.Unsupported_Layer_Cosmetic, MapAlias, Resources.Unsupported_Layer_Cosmetic_Suggestion, null);
                _miProMapperNotSupportedInfos.AddLayerUnsupportedInfo(miProLayerInfo, statusInfo, true);
            }
            int layerCount = 0;
            // MapLayers still holds the raw count read in Populate at this point.
            for (int i = 1; i <= MapLayers; i++)
            {
                var miProLayerInfo = new MiProLayerInfo(_windowId, i, _miProMapperNotSupportedInfos, ScaleToZoomRatio, UseScale);
                // Every layer gets the map's CartographicScale before validation, including layers
                // later skipped.
                miProLayerInfo.CARTOGRAPHIC_SCALE = CartographicScale;
                bool skipThisLayer;
                ValidateLayerType(miProLayerInfo, true, out skipThisLayer);
                // Skipped layers reach no collection; whether a record is added depends on
                // ValidateLayerType.
                if (skipThisLayer)
                {
                    continue;
                }
                bool validTable;
                ValidateLayerTable(miProLayerInfo, true, out validTable);
                if (!validTable)
                {
                    continue;
                }
                // With friendly names on and none set, the alias becomes the table file name
                // without its extension, e.g. a file ending in "roads.TAB" gives "roads".
                if (UseFriendlyName && String.IsNullOrEmpty(miProLayerInfo.LAYER_INFO_FRIENDLY_NAME))
                {
                    var tableName = MiProTableInterop.TableInfo(miProLayerInfo.LAYER_INFO_TABLE_NAME, (int)MiProTableInterop.TableInfoCode.TABLE_INFO_FILE);
                    miProLayerInfo.LAYER_INFO_ALIAS = System.IO.Path.GetFileNameWithoutExtension(tableName);
                }
                // An empty table name throws ArgumentException here and aborts population, though
                // Populate's finally still restores the session.
                StoreLayerTableInfos(miProLayerInfo.LAYER_INFO_TABLE_NAME, miProLayerInfo);

                //add layer
                _layerInfos.Add(miProLayerInfo);
                // Dictionary.Add throws if two accepted layers share a LAYER_ID.
                _layerIdToLayerInfoDictionary.Add(miProLayerInfo.LAYER_ID, miProLayerInfo);
                layerCount++;
            }
            // Reversed so LayerInfos runs from the highest accepted index to the lowest.
            _layerInfos.Reverse();
            // Example: 5 layers, one gridline and one on an unsupported table, leaves MapLayers at
            // 3.
            MapLayers = layerCount;
        }

        /// <summary>
        /// Gridline layers are skipped, with a record only when logInfo is true. Theme layers of
        /// individual, graduated, dot density or grid type are skipped with no record. Ranged
        /// themes, other theme types and every other layer type are kept.
        /// </summary>
        private void ValidateLayerType(MiProLayerInfo layerInfo, bool logInfo, out bool skipThisLayer)
        {
            if (layerInfo.LAYER_INFO_TYPE == (int)MiProLayerInterop.MiproLayerInfoType.MIPRO_LAYER_INFO_TYPE_GRIDLINE)
            {
                skipThisLayer = true;
                if (logInfo)
                {
                    var statusInfo = new MiProNotSupportedStatusInfo(Resources.Unsupported_Layer_Gridline_Title,
                                                                     Resources.Unsupported_Layer_Gridline,
                                                                     layerInfo.LAYER_INFO_ALIAS,
                                                                     Resources.Unsupported_Layer_Gridline_Suggestion,
                                                                     null);
                    _miProMapperNotSupportedInfos.AddLayerUnsupportedInfo(layerInfo, statusInfo, true);
                }
                return;
            }
            if (layerInfo.LAYER_INFO_TYPE == (int)MiProLayerInterop.MiproLayerInfoType.MIPRO_LAYER_INFO_TYPE_THEME)
            {
                // The theme type is read from the window using the layer's ID.
                int themeLayerType = TypesUtils.GetInt(MiProLayerInterop.ThemeInfo(_windowId, layerInfo.LAYER_ID, (int)MiProLayerInterop.ThemeInfoCode.THEME_INFO_LAYERTYPE));
                switch (themeLayerType)
                {
                    case (int)MiProLayerInterop.ThemeLayerType.THEME_LAYER_TYPE_INDIVIDUAL:
                    case (int)MiProLayerInterop.ThemeLayerType.THEME_LAYER_TYPE_GRADUATED:
                    case (int)MiProLayerInterop.ThemeLayerType.THEME_LAYER_TYPE_DOT_DENSITY:
                        skipThisLayer = true;
                        break;
                    case (int)MiProLayerInterop.ThemeLayerType.THEME_LAYER_TYPE_RANGED:
                        skipThisLayer = false;
                        break;
                    case (int)MiProLayerInterop.ThemeLayerType.THEME_LAYER_TYPE_GRID:
                        skipThisLayer = true;
                        break;
                    default:
                        skipThisLayer = false;
                        break;
                }
            }
            else
            {
                skipThisLayer = false;
            }
        }

        /// <summary>
        /// A layer is valid only if its table is supported; for an unsupported table, the title,
        /// message, suggestion and severity come from GetReasonTableIsNotSupported, and a record is
        /// added when logInfo is true.
        /// </summary>
        private void ValidateLayerTable(MiProLayerInfo layerInfo, bool logInfo, out bool isValid)
        {
            if (MiProTableInterop.TableIsSupported(layerInfo.LAYER_INFO_TABLE_NAME))
            {
                isValid = true;
            }
            else
            {
                isValid = false;
                if (logInfo)
                {
                    String title;
                    String message;
                    String suggestion;
                    ErrorSeverity errorSeverity;
                    MiProTableInterop.GetReasonTableIsNotSupported(MiProTableInterop.GetTableType(layerInfo.LAYER_INFO_TABLE_NAME), layerInfo.LAYER_INFO_TABLE_NAME, layerInfo.LAYER_INFO_ALIAS, out title, out message, out suggestion, out errorSeverity);
                    var statusInfo = new MiProNotSupportedStatusInfo(title, message, suggestion, null, errorSeverity);
                    _miProMapperNotSupportedInfos.AddLayerUnsupportedInfo(layerInfo, statusInfo, true);
                }
            }
        }

        /// <summary>
        /// Linear search by alias with ordinal, case-sensitive comparison; returns null when no
        /// table matches.
        /// </summary>
        private MIProTableInfo GetTableInfo(string tableAlias)
        {
            foreach (var tableInfo in _tableToLayersDictionary.Keys)
            {
                if (tableInfo != null && string.Equals(tableAlias, tableInfo.TABLE_ALIAS))
                {
                    return tableInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Tables are identified by alias, so layers of the same table share one key; the first
        /// layer of a new table creates its entry and list.
        /// </summary>
        private void StoreLayerTableInfos(string tableAlias, MiProLayerInfo miProLayerInfo)
        {
            if (String.IsNullOrEmpty(tableAlias)) throw new ArgumentException("tableAlias");
            if (miProLayerInfo == null) throw new ArgumentNullException("miProLayerInfo");

            MIProTableInfo tableInfo = GetTableInfo(tableAlias);
            if (tableInfo != null)
            {
                _tableToLayersDictionary[tableInfo].Add(miProLayerInfo);
                return;
            }
            //table info
            tableInfo = new MIProTableInfo(tableAlias);

            List<MiProLayerInfo> miProLayerInfos = new List<MiProLayerInfo>() { miProLayerInfo };
            _tableToLayersDictionary.Add(tableInfo, miProLayerInfos);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns the live list; changes made through it bypass the other indexes.
        /// </summary>
        public List<MiProLayerInfo> LayerInfos
        {
            get { return _layerInfos; }
        }

        /// <summary>
        /// this does not include GroupLayers in GroupLayers
        /// </summary>
        public List<MiProGroupLayerInfo> NestedGroupLayerInfos
        {
            get { return _nestedGroupLayerInfos; }
            // Replacing the list changes the roots walked by RemoveLayersFromGroupLayers, but the
            // group-ID dictionary used by IsGroupLayerVisible is not updated.
            set { _nestedGroupLayerInfos = value; }
        }
        public virtual string MapAlias
        { get; set; }

        public virtual string MapAliasForPlugin
        {
            get
            {
                // Commas become underscores, e.g. "Map1,2" gives "Map1_2"; a null alias stays
                // null.
                return MapAlias?.Replace(",", "_");
            }
        }

        public virtual MiProLabelLayer LabelLayer
        { get; set; }

        public virtual double MapZoom
        { get; set; }

        public virtual double MapScale
        { get; set; }

        /// <summary>
        /// Either the default ratio or the one computed in Populate, depending on UseScale; it is
        /// passed to each MiProLayerInfo at creation.
        /// </summary>
        public virtual double ScaleToZoomRatio
        { get; set; }

        /// <summary>
        /// Scale computed in Populate and copied onto every layer; it is set only when the zoom is
        /// nonzero.
        /// </summary>
        public virtual double CartographicScale
        { get; set; }

        public virtual double MapCenterX
        { get; set; }

        public virtual double MapCenterY
        { get; set; }

        public virtual double MapMinX
        { get; set; }

        public virtual double MapMinY
        { get; set; }

        public virtual double MapMaxX
        { get; set; }

        public virtual double MapMaxY
        { get; set; }

        /// <summary>
        /// After population this is the accepted layer count, not the window's raw count.
        /// </summary>
        public virtual int MapLayers
        { get; set; }

        public virtual int MapEditLayer
        { get; set; }

        public virtual string MapXYUnits
        { get; set; }

        public virtual string MapDistanceUnits
        { get; set; }

        public virtual string MapAreaUnits
        { get; set; }

        public virtual bool MapScrollBars
        { get; set; }

        public virtual int MapDisplay
        { get; set; }

        public virtual int MapNumberOfThematics
        { get; set; }

        public virtual string MapCoordSysClause
        { get; set; }

        public virtual string MapCoordSysName
        { get; set; }

        public virtual string MapCoordSys
        { get; set; }

        public virtual int MapMoveDuplicateNodes
        { get; set; }

        public virtual int MapCalculationType
        { get; set; }

        public virtual int MapDisplayCoordinatesUnit
        { get; set; }

        public virtual string MapCoordsysClauseWithBounds
        { get; set; }

        public virtual int MapClipType
        { get; set; }

        public virtual string MapClipRegion
        { get; set; }

        public virtual string MapReprojection
        { get; set; }

        public virtual string MapResampling
        { get; set; }

        /// <summary>
        /// Read with the same code that PopulateGroupLayers uses as its bound over list entries of
        /// both types.
        /// </summary>
        public virtual int MapAllLayersCount
        { get; set; }

        public virtual int MapAllGroupLayersCount
        { get; set; }

        public virtual bool MapLabelsSelectable
        { get; set; }

        /// <summary>
        /// Any value above 0 triggers the scale bar unsupported record in Populate.
        /// </summary>
        public virtual int MapAdornmentsCount
        { get; set; }

        public virtual bool HasCustomLabels
        { get; set; }
        #endregion
    }
}
