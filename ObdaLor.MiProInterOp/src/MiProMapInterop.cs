#region using

using System;
using System.Collections.Generic;
using ObdaLor.Common.Utils;
using MapInfo.Types;

#endregion

namespace ObdaLor.MiProInterOp
{
    /// <summary>
    /// Class MiProMapInterop.
    /// </summary>
    public sealed class MiProMapInterop
    {
        /// <summary>
        /// Initializes the specified map information application.
        /// </summary>
        /// <param name="mapInfoApplication">The map information application.</param>
        /// <exception cref="System.ArgumentNullException">mapInfoApplication</exception>
        public static void Initialize(IMapInfoPro mapInfoApplication)
        {
            if (mapInfoApplication == null)
                throw new ArgumentNullException("mapInfoApplication");

            MapBasicHelper.Initialize(mapInfoApplication);
        }

        /// <summary>
        /// Returns the collection of maps opened in mapinfo environment with mapwindowid as key and title name as value
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, string> GetMapCollection()
        {
            var numWindows = InteropHelper.GetNumWindows();
            var maps = new Dictionary<int, string>();
            // Window numbers here run from 1 to the count, and each one is converted into a window
            // id before use.
            for (var i = 1; i <= numWindows; i++)
            {
                var mapWindowId = InteropHelper.GetWindowId(i);
                // Type 1 is taken to be a map window; other windows are skipped.
                if (InteropHelper.GetWindowType(mapWindowId) == MapBasicConstants.WIN_MAPPER)
                {
                    // Add throws if the same window id comes up twice.
                    maps.Add(mapWindowId, InteropHelper.GetWindowName(mapWindowId));
                }
            }
            return maps;
        }

        /// <summary>
        /// Returns the selected map windowid
        /// </summary>
        /// <returns></returns>
        public static int GetSelectedMapWindowId()
        {
            var frontWindowId = TypesUtils.GetInt(MapBasicHelper.EvalMapBasicCommand("FrontWindow()"));
            var frontwindowType = InteropHelper.GetWindowType(frontWindowId);
            // When the front window is not a map, a single map entry selected in Layer Control
            // still counts, and its id is taken from the Layer Control selection. In every other
            // case 0 means no map.
            if (frontwindowType != MapBasicConstants.WIN_MAPPER)
            {
                // previously FrontWindow was MapLayerControl and one layer has been selected then that particular map id is returned!
                var numSelectedItems = MiProLayerInterop.GetNumSelectedItemsOnLayerControl();

                if (numSelectedItems == 1)
                {
                    var selectedInfoType = TypesUtils.GetInt(MiProLayerInterop.LayerControlSelectionInfo(1, (int)LayerAttributes.SelectionInfoAttributes.InfoType));
                    if (selectedInfoType == MapBasicConstants.LC_SEL_INFO_TYPE_MAP) // map
                    {
                        return TypesUtils.GetInt(MiProLayerInterop.LayerControlSelectionInfo(1, (int)LayerAttributes.SelectionInfoAttributes.MapWindowId));
                    }
                }
                return 0;
            }
            return frontWindowId;
        }

        /// <summary>
        /// Gets the selected map window alias.
        /// </summary>
        /// <returns></returns>
        public static string GetSelectedMapWindowAlias()
        {
            var windowId = GetSelectedMapWindowId();
            // Returns an empty string when no map is selected, without calling the host.
            return windowId != 0 ? MapBasicHelper.EvalMapBasicCommand(string.Format("WindowInfo({0}, {1})", windowId, MapBasicConstants.WIN_INFO_NAME)) : string.Empty;
        }
        /// <summary>
        /// Evaluates the and returns the mapper info. Note that so far, only the Windows Transparency attribute is taken care of
        /// </summary>
        /// <param name="windowId"></param>
        /// <param name="mapperInfoAttribute"></param>
        /// <returns></returns>
        public static string MapperInfo(int windowId, int mapperInfoAttribute)
        {
            // Attribute codes from 1 to 200 are forwarded; anything else, or a window id below 1,
            // returns an empty string.
            return windowId <= 0 || mapperInfoAttribute <= 0 || mapperInfoAttribute > 200 ? 
                string.Empty : 
                MapBasicHelper.EvalMapBasicCommand(string.Format("MapperInfo({0}, {1})", windowId, mapperInfoAttribute));
        }

        /// <summary>
        /// MapperInfo attribute codes; each is the MapBasic MAPPER_INFO code it names.
        /// </summary>
        public enum MapperInfoCode
        {
            MAP_INFO_ZOOM = MapBasicConstants.MAPPER_INFO_ZOOM,
            MAP_INFO_SCALE = MapBasicConstants.MAPPER_INFO_SCALE,
            MAP_INFO_CENTERX = MapBasicConstants.MAPPER_INFO_CENTERX,
            MAP_INFO_CENTERY = MapBasicConstants.MAPPER_INFO_CENTERY,
            MAP_INFO_MINX = MapBasicConstants.MAPPER_INFO_MINX,
            MAP_INFO_MINY = MapBasicConstants.MAPPER_INFO_MINY,
            MAP_INFO_MAXX = MapBasicConstants.MAPPER_INFO_MAXX,
            MAP_INFO_MAXY = MapBasicConstants.MAPPER_INFO_MAXY,
            MAP_INFO_LAYERS = MapBasicConstants.MAPPER_INFO_LAYERS,
            MAP_INFO_EDITLAYER = MapBasicConstants.MAPPER_INFO_EDIT_LAYER,
            MAP_INFO_XYUNITS = MapBasicConstants.MAPPER_INFO_XYUNITS,
            MAP_INFO_DISTANCE_UNITS = MapBasicConstants.MAPPER_INFO_DISTUNITS,
            MAP_INFO_AREAUNITS = MapBasicConstants.MAPPER_INFO_AREAUNITS,
            MAP_INFO_SCROLLBARS = MapBasicConstants.MAPPER_INFO_SCROLLBARS,
            MAP_INFO_DISPLAY = MapBasicConstants.MAPPER_INFO_DISPLAY,
            MAP_INFO_NTHEMATICS = MapBasicConstants.MAPPER_INFO_NUM_THEMATIC,
            MAP_INFO_COORDSYS_CLAUSE = MapBasicConstants.MAPPER_INFO_COORDSYS_CLAUSE,
            MAP_INFO_COORDSYS_NAME = MapBasicConstants.MAPPER_INFO_COORDSYS_NAME,
            MAP_INFO_MOVEDUPLICATENODES = MapBasicConstants.MAPPER_INFO_MOVE_DUPLICATE_NODES,
            MAP_INFO_CALCULATIONTYPE = MapBasicConstants.MAPPER_INFO_DIST_CALC_TYPE,
            MAP_INFO_DISPLAYCOORDINATESUNIT = MapBasicConstants.MAPPER_INFO_DISPLAY_DMS,
            MAP_INFO_COORDSYSCLAUSEWITHBOUNDS = MapBasicConstants.MAPPER_INFO_COORDSYS_CLAUSE_WITH_BOUNDS,
            MAP_INFO_CLIPTYPE = MapBasicConstants.MAPPER_INFO_CLIP_TYPE,
            MAP_INFO_CLIPREGION = MapBasicConstants.MAPPER_INFO_CLIP_REGION,
            MAP_INFO_REPROJECTION = MapBasicConstants.MAPPER_INFO_REPROJECTION,
            MAP_INFO_RESAMPLING = MapBasicConstants.MAPPER_INFO_RESAMPLING,
            PINF_ALL_LAYERS_COUNT = MapBasicConstants.MAPPER_INFO_ALL_LAYERS,
            PINF_ALL_GROUP_LAYERS_COUNT = MapBasicConstants.MAPPER_INFO_GROUPLAYERS,
            MAP_INFO_LABELSSELECTABLE = MapBasicConstants.MAPPER_INFO_LABELS_SELECTABLE,
            MAP_INFO_HAS_CUSTOM_LABELS = MapBasicConstants.MAPPER_INFO_HAS_CUSTOM_LABELS,
            PINF_ADORNMENTS_COUNT = MapBasicConstants.MAPPER_INFO_NUM_ADORNMENTS,
            /// <summary>
            /// MapBasic has no such code; 0 is outside the accepted range, so MapperInfo returns an
            /// empty string without asking the host.
            /// </summary>
            PINF_MAX_GROUP_TITLE_LENGTH = 0
        }
    }
}
