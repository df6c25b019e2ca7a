using System.Collections.Generic;
using System.Linq;
using MapInfo.Types;
using ObdaLor.Common;
using ObdaLor.Common.Properties;
using ObdaLor.MiProInterOp;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.MiProInterOp.ObjectInfo.Maps;
using Xunit;

namespace ObdaLor.Tests
{
    /// <summary>
    /// Job 6: a map window is analysed the way the context menu does it, against the host stand-in
    /// answering the MapBasic expressions the analysis evaluates. The interop classes share one
    /// static host, so every test that sets it belongs to this collection.
    /// </summary>
    [Collection("MapInfo host")]
    public class MapAnalysisTests
    {
        private const string CoordSys = "CoordSys Earth Projection 1, 104";

        /// <summary>
        /// Fills the host's answers from "expression = answer" lines and hands it to the interop
        /// classes as ObdaLorAddInController.Initialize does. Expressions not given answer "".
        /// </summary>
        internal static InMemoryMapInfoPro Host(IEnumerable<string> answers)
        {
            var host = new InMemoryMapInfoPro();
            foreach (var answer in answers)
            {
                var split = answer.IndexOf(" = ");
                host.EvalResults.Add(answer.Substring(0, split), answer.Substring(split + 3));
            }
            MiProTableInterop.Initialize(host);
            MiProLayerInterop.Initialize(host);
            MiProMapInterop.Initialize(host);
            InteropHelper.Initialize(host);
            MiProFileUtilities.Initialize(host);
            return host;
        }

        /// <summary>
        /// A layer of map window 7 named after its table, labelled by the column Name, with further
        /// LayerInfo answers given as "attribute=answer".
        /// </summary>
        private static string[] Layer(int id, string table, params string[] layerInfos) =>
            new[] { "78=" + table, "15=Name", "84=" + table }.Concat(layerInfos)
                .Select(info => info.Split(new[] { '=' }, 2))
                .Select(info => $"LayerInfo(7, {id}, {info[0]}) = {info[1]}").ToArray();

        private static string[] NativeTable(string table) =>
            new[] { $"TableInfo({table}, 3) = 1", $"TableInfo({table}, 47) = 5", $"TableInfo({table}, 29) = {CoordSys}", $"MBToMISQL(\"Name\", {table}) = Name" };

        private static readonly string[] Map =
        {
            // Window 7 is the front map: zoom 10 km at 0.25 km per paper cm.
            "FrontWindow() = 7", "WindowInfo(7, 3) = 1", "WindowInfo(7, 1) = Roads Map",
            $"SessionInfo(1) = {CoordSys}", "SessionInfo(2) = km", "SessionInfo(4) = cm",
            "MapperInfo(7, 1) = 10", "MapperInfo(7, 2) = 0.25", "MapperInfo(7, 9) = 5", "MapperInfo(7, 12) = km",
            $"MapperInfo(7, 17) = {CoordSys}", $"CoordSysStringToEPSG(\"{CoordSys}\") = 4326",
            // Layer 1: a range theme of Counties by Pop with three ranges.
            "LayerInfo(7, 1, 24) = 3", "ThemeInfo(7, 1, 1) = 0", "ThemeInfo(7, 1, 3) = Counties", "ThemeInfo(7, 1, 4) = 1",
            "ThemeExpressionInfo(7, 1, 1, 1) = Pop", "ThemeExpressionInfo(7, 1, 1, 2) = 3", "MBToMISQL(\"Pop\", Counties) = Pop",
            "RangeThemeInfo(7, 1, 1) = 3", "RangeThemeInfo(7, 1, 3) = T", "RangeThemeItemInfo(7, 1, 1, 3) = Brush (2, 16711680, 16777215)",
            "RangeThemeItemInfo(7, 1, 1, 6) = 900", "RangeThemeItemInfo(7, 1, 2, 6) = 10000", "RangeThemeItemInfo(7, 1, 3, 6) = 5000",
            // Layer 5: a WMS layer.
            "LayerInfo(7, 5, 24) = 5", "LayerInfo(7, 5, 1) = Imagery", "LayerInfo(7, 5, 78) = Imagery", "TableInfo(Imagery, 3) = 6"
        };

        [Fact]
        public void ContextMenuAnalysisReadsLayersTablesThemesStylesAndRefusesTheWmsLayer()
        {
            Host(Map
                .Concat(Layer(1, "Counties"))
                // Layer 2: the themed layer; 3: labelled, shown up to a zoom of 20 km; 4: a line style for the whole layer.
                .Concat(Layer(2, "Counties", "1=Counties"))
                .Concat(Layer(3, "Roads", "1=Roads", "28=T", "25=3", "9=1", "4=T", "6=20"))
                .Concat(Layer(4, "Rivers", "1=Rivers", "9=2", "10=Pen (2, 2, 255)"))
                .Concat(NativeTable("Counties")).Concat(NativeTable("Roads")).Concat(NativeTable("Rivers")));

            // As MapperContextMenuController.Execute, with the zoom-visibility preference off.
            var windowId = MiProMapInterop.GetSelectedMapWindowId();
            var map = new MiProMapperInfo(windowId, new MiProMapperNotSupportedInfos(), true, false);

            Assert.Equal(7, map.WindowId);
            Assert.Equal("Roads Map", map.MapAlias);
            Assert.Equal("epsg:4326", map.MapCoordSys);
            // 0.25 km per cm is 1:25000; a zoom of 10 km gives 2500 per km of zoom.
            Assert.Equal(25000, map.CartographicScale, 6);
            Assert.Equal(2500, map.ScaleToZoomRatio, 6);

            var layers = map.LayerInfos.ToDictionary(layer => layer.LAYER_ID);
            Assert.Equal(new[] { 1, 2, 3, 4 }, layers.Keys.OrderBy(id => id));
            Assert.Equal(3, map.GetTablesCount());
            var tables = Enumerable.Range(0, 3).Select(map.GetMiProTableInfo).ToDictionary(table => table.TABLE_ALIAS);
            Assert.Equal(new[] { "Counties", "Rivers", "Roads" }, tables.Keys.OrderBy(alias => alias));
            Assert.All(tables.Values, table => Assert.Equal(TableType.Native, table.TABLE_TYPE));
            Assert.All(tables.Values, table => Assert.Equal("epsg:4326", table.TAB_INFO_COORDSYS_CLAUSE));
            Assert.Equal(new[] { 1, 2 }, map.GetMiProLayerInfos(tables["Counties"]).Select(layer => layer.LAYER_ID).OrderBy(id => id));

            // The range theme above Counties belongs to it; the largest bound (10000) is inclusive.
            var theme = Assert.IsType<MiProRangeThemeInfo>(Assert.Single(layers[2].LAYER_THEMES));
            Assert.Equal(new[] { "Pop" }, theme.THEME_INFO_EXPRESSION_LIST);
            Assert.Equal("rgb(255,0,0)", theme.RANGETHEME_ITEM_INFO_LIST[0].RANGETHEME_ITEM_INFO_BRUSH.ForegroundColor);
            Assert.Equal(new[] { false, true, false }, theme.RANGETHEME_ITEM_INFO_LIST.Select(item => item.RANGETHEME_ITEM_INFO_TO_INCLUSIVE));

            Assert.True(layers[4].HAS_GLOBAL_STYLE_OVERRIDE);
            Assert.Equal(2, layers[4].LAYER_INFO_OVR_LINE.Width);
            Assert.Equal("rgb(0,0,255)", layers[4].LAYER_INFO_OVR_LINE.Color);

            // With scales in use the zoom limit of 20 km becomes the scale 1:50000.
            Assert.True(layers[3].LAYER_INFO_ZOOM_LAYERED);
            Assert.Equal(50000, layers[3].LAYER_INFO_ZOOM_MAX, 6);
            var labels = map.LabelLayer.LABEL_SOURCES.ToDictionary(source => source.LAYER_ID);
            Assert.True(labels[3].VISIBLE);
            Assert.Equal("Name", labels[3].LABEL_PROPERTIES.EXPRESSION);
            Assert.False(labels[4].VISIBLE);

            var refused = Assert.Single(map.ErrorsInMap.NotSupportedLayerInfos);
            Assert.Equal(5, refused.Key.LAYER_ID);
            Assert.Equal(new[] { 5 }, map.ErrorsInMap.ExcludedLayerInfoIds);
            var reason = Assert.Single(refused.Value);
            Assert.Equal(Resources.Unsupported_WMS_Layer_Title, reason.Title);
            Assert.Equal(string.Format(Resources.Unsupported_WMS_Layer, "Imagery"), reason.Error);
            Assert.Contains("Imagery", reason.Error);
            Assert.Empty(map.ErrorsInMap.MapLevelErrors);
        }

        [Fact]
        public void MapSelectedInLayerControlBehindABrowserGivesTheMapsId()
        {
            // A browser (13) in front; the one item selected in Layer Control is map 12.
            Host(new[] { "FrontWindow() = 13", "WindowInfo(13, 3) = 2", "LayerControlInfo(1) = 1",
                "LayerControlSelectionInfo(1, 2) = 0", "LayerControlSelectionInfo(1, 3) = 12" });

            Assert.Equal(12, MiProMapInterop.GetSelectedMapWindowId());
        }

        /// <summary>
        /// Table kind from TAB_INFO_TYPE (3) and, for base tables, the data format (47).
        /// </summary>
        [Theory]
        [InlineData("1", "5", TableType.Native, true)]
        [InlineData("1", "16", TableType.Shape, true)]
        [InlineData("1", "15", TableType.GeoPackage, true)]
        [InlineData("5", null, TableType.ODBC_Linked, true)]
        [InlineData("1", "8", TableType.Access, false)]
        [InlineData("1", "3", TableType.Ascii, false)]
        [InlineData("1", "4", TableType.XLS, false)]
        [InlineData("1", "2", TableType.WKS, false)]
        [InlineData("8", null, TableType.FME, false)]
        [InlineData("2", null, TableType.Query, false)]
        [InlineData("3", null, TableType.View, false)]
        [InlineData("9", null, TableType.TileServer, false)]
        [InlineData("6", null, TableType.WMS, false)]
        [InlineData("7", null, TableType.WFS, false)]
        public void TableKindsAreRefusedWithAReasonNamingTheTable(string tableType, string dataFormat, TableType kind, bool supported)
        {
            var answers = new List<string> { "TableInfo(Parcels, 3) = " + tableType };
            if (dataFormat != null) answers.Add("TableInfo(Parcels, 47) = " + dataFormat);
            Host(answers);

            Assert.Equal(kind, MiProTableInterop.GetTableType("Parcels"));
            Assert.Equal(supported, MiProTableInterop.TableIsSupported("Parcels"));
            if (!supported) AssertRefusalNamesTheTable(kind);
        }

        /// <summary>
        /// Raster (image type 0) and grid (1) tables are taken only in a listed image format.
        /// </summary>
        [Theory]
        [InlineData("0", @"C:\maps\Parcels.tif", TableType.Raster, true)]
        [InlineData("0", @"C:\maps\Parcels.xyz", TableType.Raster, false)]
        [InlineData("1", @"C:\maps\Parcels.mig", TableType.Grid, true)]
        [InlineData("1", @"C:\maps\Parcels.png", TableType.Grid, false)]
        public void RasterAndGridTablesNeedAListedFormat(string imageType, string imageFile, TableType kind, bool supported)
        {
            Host(new[] { "TableInfo(Parcels, 3) = 4", "RasterTableInfo(Parcels, 4) = " + imageType, "RasterTableInfo(Parcels, 1) = " + imageFile });

            Assert.Equal(kind, MiProTableInterop.GetTableType("Parcels"));
            Assert.Equal(supported, MiProTableInterop.TableIsSupported("Parcels"));
            if (!supported) AssertRefusalNamesTheTable(kind);
        }

        private static void AssertRefusalNamesTheTable(TableType kind)
        {
            MiProTableInterop.GetReasonTableIsNotSupported(kind, "Parcels", "Parcels layer", out var title, out var message, out var suggestion, out var severity);
            Assert.NotEmpty(title);
            Assert.NotEmpty(suggestion);
            Assert.Contains("Parcels", message);
            Assert.Equal(ErrorSeverity.Warning, severity);
        }

        /// <summary>
        /// The zoom-to-scale factor is one map distance unit in paper units; unknown units count as miles.
        /// </summary>
        [Theory]
        [InlineData("cm", "km", 100000)]
        [InlineData("ft", "mi", 5280)]
        [InlineData("in", "survey ft", 12.000024)]
        [InlineData("m", "leagues", 1609.344)]
        public void ZoomUnitsConvertToPaperUnits(string paperUnits, string distanceUnits, double expected)
        {
            Assert.Equal(expected, InteropHelper.ConvertUnits(1, paperUnits, distanceUnits), 6);
        }

        [Fact]
        public void RangeThemeLargestBoundIsNumericForNumbersAndTextualOtherwise()
        {
            var bounds = new List<string> { "900", "10000", "5000" };

            Assert.Equal(1, StringsHelper.GetIndexOfRangeWithMaximumUpperValue(MapBasicConstants.COL_TYPE_FLOAT, bounds));
            Assert.Equal(0, StringsHelper.GetIndexOfRangeWithMaximumUpperValue(MapBasicConstants.COL_TYPE_CHAR, bounds));
            Assert.Equal(1, StringsHelper.GetIndexOfRangeWithMaximumUpperValue(MapBasicConstants.COL_TYPE_DATE, new List<string> { "20190101", "20201231", "20200101" }));
            Assert.Equal(-1, StringsHelper.GetIndexOfRangeWithMaximumUpperValue(MapBasicConstants.COL_TYPE_FLOAT, new List<string>()));
        }
    }
}
