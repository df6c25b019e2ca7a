/*
 * Builds the resource definitions published to the spatial server from data gathered about a
 * mapping session: tables, feature layers, label sources, label layers, group layers and the map
 * itself. Each Create method reads one UI data container and returns an IResourceDefinition, or
 * null when the input gives it nothing it can build. Table definitions depend on the source kind
 * chosen by GetSpatialTableType. Feature layer definitions gather themes from the theme builder
 * factories and OverrideThemeDefinitionBuilder. CreateMapDefinition references only the layers and
 * groups whose named resources are marked Created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObdaLor.MiProInterOp;
using ObdaLor.SpectrumSpatialInterop.Spatial.Base.Units;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.UI.Models.Data;
using ObdaLor.Common.Utils;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.UI.Services;

namespace ObdaLor.UI.Definitions
{
    public class ResourceDefinitionFactory
    {
        /// <summary>
        /// Returns null when the mapped kind finds no matching inner case. For example, a TableType
        /// outside the listed ones falls to the tab default, matches nothing in the inner switch,
        /// breaks out and reaches the final return null.
        /// </summary>
        public IResourceDefinition CreateTableDefinition(UiTableDataInfoContainer tableDataInfo)
        {
           var stringUtil = new StringUtilities();
            TableType tableType = tableDataInfo.MiProTableInfoObject.TABLE_TYPE;
            SpatialTableType spatialTableType = GetSpatialTableType(tableType);
            switch (spatialTableType)
            {
                case SpatialTableType.tab:
                        switch (tableType)
                        {
                            case TableType.Native:
                            // Native tables keep the user's ReadOnly setting, while every other TAB
                            // source below is always published read-only.
                            case TableType.NativeX:
                                // The server folder loses its trailing slash before it becomes the
                                // connection reference. The data source type is the enum member
                                // name, which is "tab" for this branch.
                                var nativeTableDefinition = new TabFileTableDefinition
                                {
                                    connectionReference = stringUtil.TrimTrailingSlash(tableDataInfo.ServerTableFolder),
                                    dataSourceType = Enum.GetName(typeof(SpatialTableType), spatialTableType),
                                    fileName = tableDataInfo.ServerTableName,
                                    Volatile = tableDataInfo.Volatile,
                                    readOnly = tableDataInfo.ReadOnly
                                };
                                return nativeTableDefinition;
                            case TableType.dbf:
                            case TableType.Grid:
                            case TableType.Raster:
                            case TableType.Seamless:
                                var tableDefinition = new TabFileTableDefinition
                                {
                                    connectionReference = stringUtil.TrimTrailingSlash(tableDataInfo.ServerTableFolder),
                                    dataSourceType = Enum.GetName(typeof(SpatialTableType), spatialTableType),
                                    fileName = tableDataInfo.ServerTableName,
                                    Volatile = tableDataInfo.Volatile,
                                    readOnly = true
                                };

                                return tableDefinition;
                        }
                    // Reached only when tableType mapped to tab without being one of the six TAB
                    // types handled above.
                    break;
                case SpatialTableType.jdbc:
                    // ServerTableName is expected in the form schema/table, so "dbo/Roads" gives
                    // schema "dbo" and table "Roads". A name with no slash has no second element
                    // and the indexer throws, and any segments after the second are dropped.
                    var splittedServerTableNamePath = tableDataInfo.ServerTableName.Split('/');
                    var tableDefinitionJDBC = new JDBCTableDefinition
                    {
                        connectionReference = stringUtil.TrimTrailingSlash(tableDataInfo.ServerTableFolder),
                        dataSourceName = tableDataInfo.NamedTable.NameInRepository,
                        dataSourceType = Enum.GetName(typeof(SpatialTableType), spatialTableType),
                        schemaName = splittedServerTableNamePath[0],
                        tableName = splittedServerTableNamePath[1],
                        Volatile = tableDataInfo.Volatile
                    };

                    return tableDefinitionJDBC;
                case SpatialTableType.shape:
                    // Shapefiles also carry a character set, which CharsetConverter derives from
                    // the table's charset, and the table's coordinate system clause as srsName.
                    // They are always published read-only.
                    var tableDefinitionShapefile = new ShapeFileTableDefinition
                    {
                        connectionReference = stringUtil.TrimTrailingSlash(tableDataInfo.ServerTableFolder),
                        dataSourceType = Enum.GetName(typeof(SpatialTableType), spatialTableType),
                        fileName = tableDataInfo.ServerTableName,
                        Volatile = tableDataInfo.Volatile,
                        charSet = CharsetConverter.GetCharsetForSpectrumSpatial(tableDataInfo.MiProTableInfoObject.TAB_INFO_CHARSET),
                        readOnly = true,
                        srsName = tableDataInfo.MiProTableInfoObject.TAB_INFO_COORDSYS_CLAUSE
                    };

                    return tableDefinitionShapefile;
                case SpatialTableType.geopackage:
                    // TablesHelper splits the selected path into the package file name at element
                    // 0 and the table inside the package at element 1. Both elements must be
                    // present for the indexers below.
                    var splittedServerTableNamePathGeopackage = TablesHelper.ParseSelectedGeoPackagePath(tableDataInfo.ServerTableName);
                    var tableDefinitionGeoPackage = new GeoPackageTableDefinition
                    {
                        connectionReference = stringUtil.TrimTrailingSlash(tableDataInfo.ServerTableFolder),
                        dataSourceType = Enum.GetName(typeof(SpatialTableType), spatialTableType),
                        fileName = splittedServerTableNamePathGeopackage[0], 
                        dbTable = splittedServerTableNamePathGeopackage[1],
                        Volatile = tableDataInfo.Volatile
                    };

                    return tableDefinitionGeoPackage;
            }

            return null;
        }

        public IResourceDefinition CreateLayerDefinition(UiLayerDataInfoContainer userLayerDataInfo)
        {
            // A container without layer info yields null. Layers that have an object theme are
            // built whole by the object theme factory, and every other layer goes through the
            // themed feature layer path.
            if (userLayerDataInfo.MiProLayerInfoObject != null)
            {
                if (!IsThematicObjectLayer(userLayerDataInfo.MiProLayerInfoObject))
                {
                    return CreateLayerWithThemeDefinition(userLayerDataInfo);
                }
                return CreateThemeObjectLayer(userLayerDataInfo);
            }
            return null;
        }

        private IResourceDefinition CreateThemeObjectLayer(UiLayerDataInfoContainer userLayerDataInfo)
        {
            var themeBuilderFactory = new ObjectThemeBuilderFactory();
            // The builder chosen for the container produces the complete layer definition, not
            // just a theme list.
            return themeBuilderFactory.GetBuilder(userLayerDataInfo).GetLayerDefinition();
        }

        /// <summary>
        /// Themes are collected in a fixed order: the layer's own themes first, then the per-zoom
        /// style overrides, then the single layer-wide override last. The layer is published as a
        /// NamedFeatureLayer.
        /// </summary>
        public IResourceDefinition CreateLayerWithThemeDefinition(UiLayerDataInfoContainer userLayerDataInfo)
        {
            var layer = userLayerDataInfo.MiProLayerInfoObject;
            var table = new Table
            {
                name = userLayerDataInfo.NamedTableReference.FullPathInRepository
            };
            var themes = new List<Theme>();
            var themeBuilderFactory = new ThemeBuilderFactory();
            foreach (var layerTheme in layer.LAYER_THEMES)
            {
                // One theme per entry in LAYER_THEMES, each built by the builder the factory picks
                // for that entry and kept in list order.
                themes.Add(themeBuilderFactory.GetBuilder(layerTheme).GetTheme());
            }

            if (layer.STYLE_OVERRIDES != null && layer.STYLE_OVERRIDES.Count > 0)
            {
                var overrideThemes = OverrideThemeDefinitionBuilder.GetOverrideThemes(layer.STYLE_OVERRIDES);
                if (overrideThemes != null)
                {
                    if (overrideThemes.Count > 0)
                    {
                        themes.AddRange(overrideThemes);
                    }
                }
            }

            if (layer.HAS_GLOBAL_STYLE_OVERRIDE)
            {
                // Layer level override theming for raster and grid layers.
                IThemeDefinitionBuilder builder;
                // The layer type decides what feeds the override. Grid layers pass contrast,
                // brightness, opacity and greyscale. Raster TAB layers add color and transparency
                // to those. Every other type uses the five vector override styles.
                if (layer.LAYER_INFO_TYPE == InteropConstants.GRID_LAYER)
                {
                    builder = themeBuilderFactory.GetBuilder(layer.LAYER_INFO_RASTER_CONTRAST, layer.LAYER_INFO_RASTER_BRIGHTNESS, layer.LAYER_INFO_RASTER_OPACITY, layer.LAYER_INFO_RASTER_GREYSCALE, OverrideLayerType.Grid);

                } else if (layer.LAYER_INFO_TYPE == InteropConstants.RASTER_TAB_LAYER)
                {
                    builder = themeBuilderFactory.GetBuilder(layer.LAYER_INFO_RASTER_CONTRAST, layer.LAYER_INFO_RASTER_BRIGHTNESS, layer.LAYER_INFO_RASTER_OPACITY, layer.LAYER_INFO_RASTER_GREYSCALE, OverrideLayerType.Raster, layer.LAYER_INFO_RASTER_COLOR, layer.LAYER_INFO_RASTER_TRANSPARENCY);
                } else
                {
                    builder = themeBuilderFactory.GetBuilder(layer.LAYER_INFO_OVR_BRUSH, layer.LAYER_INFO_OVR_PEN, layer.LAYER_INFO_OVR_SYMBOL, layer.LAYER_INFO_OVR_LINE, layer.LAYER_INFO_OVR_FONT);
                }
                themes.Add(builder.GetTheme());
            }

            var themeList = new ThemeList
            {
                theme = themes
            };

            var layerRepresentation = new LayerRepresentation
            {
                description = layer.LAYER_INFO_ALIAS,
                renderable = (layer.LAYER_INFO_DISPLAY != InteropConstants.LAYER_INFO_DISPLAY_HIDDEN || layer.IsAnyAssociatedThemeVisible()),
                table = table,
                themeList = themeList,
            };

            // A label source reference is attached only when this layer has a named label source.
            if (userLayerDataInfo.NamedLabelSourceReference != null)
            {
                var labelSource = new NamedLabelSource
                {
                    name = userLayerDataInfo.NamedLabelSourceReference.FullPathInRepository
                };

                layerRepresentation.labelSourceRef = labelSource;
            }
            // Zoom limits are added only when zoom layering is on. Otherwise the layer gets no
            // visibility constraint list, and the maximum and minimum are not read.
            if (layer.LAYER_INFO_ZOOM_LAYERED)
            {
                layerRepresentation.visibilityConstraintList = StubbUtils.AddVisibilityConstraintList(
                    layer.LAYER_INFO_ZOOM_MAX, layer.LAYER_INFO_ZOOM_MIN, layer.ZOOM_UNIT, 
                    layer.USE_SCALE);
            }

            var layerDefinition = new LayerDefinition
            {
                namedResourceType = ResourceType.NamedFeatureLayer,
                layer = layerRepresentation
            };

            return layerDefinition;
        }

        public IResourceDefinition CreateLabelSourceDefinition(MiProLayerLabelSource miProLabelSource, string matchedTable)
        {
            var builder = new LabelSourceDefinitionBuilder();
            return builder.GetLabelSourceDefinition(miProLabelSource, matchedTable);
        }

        public IResourceDefinition CreateLabelLayerDefinition(UiLabelLayerDataInfoContainer container)
        {
            var builder = new LabelLayerDefinitionBuilder();
            var layerDefinition = new LayerDefinition
            {
                namedResourceType = ResourceType.NamedLabelLayer,
                layer = builder.GetLabelLayer(container)
            };
            return layerDefinition;
        }

        /// <summary>
        /// The group's display flag is used directly as renderable. GroupLayerDefinitionBuilder
        /// resolves child layers and nested groups against the whole container, which is why the
        /// full container is passed along with this group.
        /// </summary>
        public IResourceDefinition CreateGroupLayerDefinition(UiDataInfoContainer container, UiGroupLayerDataInfoContainer groupLayerInfo)
        {
            var builder = new GroupLayerDefinitionBuilder();
            var groupLayer = new GroupLayerRepresentation
            {
                description = groupLayerInfo.MiProGroupLayerInfoObject.GROUPLAYER_INFO_NAME,
                renderable = groupLayerInfo.MiProGroupLayerInfoObject.GROUPLAYER_INFO_DISPLAY,
                layer = builder.GetLayers(container, groupLayerInfo.MiProGroupLayerInfoObject.LAYERS, groupLayerInfo.MiProGroupLayerInfoObject.GROUP_LAYERS)
            };

            var layerDefinition = new LayerDefinition
            {
                namedResourceType = ResourceType.NamedGroupLayer,
                layer = groupLayer
            };
            return layerDefinition;
        }

        public IResourceDefinition CreateMapDefinition(UiDataInfoContainer userDataContainer)
        {
            // Add labels
            var namedLayers = new List<NamedLayer>();
            // The label layer is added before the sorted layers are appended, so when it exists it
            // always stays first in the map's layer list.
            if (userDataContainer.HasLabelLayer && userDataContainer.UiLabelLayerDataInfo.NamedLabelLayer.Created)
            {
                var namedLayer = StubbUtils.CreateNamedLayer("Label Layer", true, userDataContainer.UiLabelLayerDataInfo.NamedLabelLayer.FullPathInRepository);
                namedLayers.Add(namedLayer);
            }
            // Add layers

            var orderedLayers = new List<OrderedNamedLayer>();
            foreach (var tableContainer in userDataContainer.UiTableDataInfoCollection)
            {
                foreach (var userLayer in tableContainer.UiLayerDataInfoCollection)
                {
                    // Layers inside a group are skipped here because the group's own definition
                    // references them. Layers whose named resource was not created are skipped
                    // too, so the map never points at a missing resource.
                    if (!userLayer.BelongsToGroupLayer && userLayer.NamedLayer.Created)
                    {
                        // A layer starts visible when its display mode compares above Off, and it
                        // keeps its layer-list ID for sorting.
                        var namedLayer = StubbUtils.CreateNamedLayer(userLayer.MiProLayerInfoObject.LAYER_INFO_TABLE_NAME, (userLayer.MiProLayerInfoObject.LAYER_INFO_DISPLAY > MapInfoDisplay.Off), userLayer.NamedLayer.FullPathInRepository);
                        orderedLayers.Add(new OrderedNamedLayer(userLayer.MiProLayerInfoObject.LAYER_INFO_LAYERLIST_ID, namedLayer));
                    }
                }
            }

            if (userDataContainer.HasGroupLayers)
            {
                foreach (var groupLayer in userDataContainer.UiGroupLayersInfoCollection)
                {
                    // Only top-level groups are added here. Nested groups are reached through
                    // their parent group's definition.
                    if (!groupLayer.BelongsToGroupLayer && groupLayer.NamedGroupLayer.Created)
                    {
                        var namedGroupLayer = StubbUtils.CreateNamedLayer(groupLayer.MiProGroupLayerInfoObject.GROUPLAYER_INFO_NAME, groupLayer.MiProGroupLayerInfoObject.GROUPLAYER_INFO_DISPLAY, groupLayer.NamedGroupLayer.FullPathInRepository);
                        orderedLayers.Add(new OrderedNamedLayer(groupLayer.MiProGroupLayerInfoObject.GROUPLAYER_INFO_LAYERLIST_ID, namedGroupLayer));
                    }
                }
            }

            // Sorting uses OrderedNamedLayer's own comparison, built on the layer-list IDs.
            // Feature layers and groups therefore end up in layer-list order, not in the order
            // they were collected above, where all layers came before all groups.
            orderedLayers.Sort();
            namedLayers.AddRange(orderedLayers.Select(orderedNamedLayer => orderedNamedLayer.NamedLayer));

            var mapDescription = new MapDescription
            {
                name = userDataContainer.NamedMap.NameInRepository,
                version = "1.0",
                layers = namedLayers
            };

            // The zoom is expressed in the mapper's distance units, and the center point is built
            // in the mapper's coordinate system from its center X and Y.
            var mapZoom = StubbUtils.CreateZoom(userDataContainer.MiProMapperInfoObject.MapZoom, userDataContainer.MiProMapperInfoObject.GetSpatialServerDistanceUnits());

            Point mapCenter = StubbUtils.CreatePoint(userDataContainer.MiProMapperInfoObject.MapCoordSys, userDataContainer.MiProMapperInfoObject.MapCenterX, userDataContainer.MiProMapperInfoObject.MapCenterY);
            
            // The view size is always 1024 by 768, whatever the session's window size.
            var viewDescription = new ViewDescription
            {
                zoom = mapZoom,
                center = mapCenter,
                height = 768,
                width = 1024
            };

            var mapRepresentation = new MapRepresentation
            {
                mapDescription = mapDescription,
                viewDescription = viewDescription
            };

            var mapDefinition = new MapDefinition
            {
                map = mapRepresentation,
                namedResourceType = SpectrumSpatialInterop.Spatial.Common.ResourceType.NamedMapAndView
            };
            return mapDefinition;
        }

        /// <summary>
        /// A layer counts as an object theme layer only when OBJECT_THEME_LAYER is non-null. Its
        /// other theme lists are not consulted.
        /// </summary>
        private bool IsThematicObjectLayer(MiProLayerInfo layer)
        {
            return layer.OBJECT_THEME_LAYER != null;
        }

        /// <summary>
        /// Linked and live ODBC tables both map to jdbc, so both are published as JDBC tables
        /// with schema and table names. Any type not listed is treated as Tab.
        /// </summary>
        private static SpatialTableType GetSpatialTableType(TableType tableType)
        {
            switch (tableType)
            {
                case TableType.dbf:
                case TableType.Native:
                case TableType.Grid:
                case TableType.Raster:
                case TableType.NativeX:
                case TableType.Seamless:
                    return SpatialTableType.tab;
               case TableType.Shape:
                    return SpatialTableType.shape;
                case TableType.GeoPackage:
                    return SpatialTableType.geopackage;
                case TableType.ODBC_Linked:
                case TableType.ODBC_Live:
                    return SpatialTableType.jdbc;
                default:
                    return SpatialTableType.tab;
            }
        }
    }
}
