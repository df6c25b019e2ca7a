/*
 * Tests table matching and map upload through DataMatchViewModel, DataMatchDataModel and
 * CreateResourceHelper against a SpectrumServerFixture and queued MapInfo host answers. Map queues
 * answers that describe map window 7 and then builds its MiProMapperInfo, so every view model
 * needs Map to run first. SelectMaps creates the view model and selects /Maps in the repository
 * tree; StartDataMatch must follow the selection, and Upload must follow the match. Results are
 * read back from the server through Names, Layer and MapLayers, which sort names ordinally. Each
 * test starts its own server, signs in as admin and keeps its application config in its own
 * temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Newtonsoft.Json.Linq;
using ObdaLor.Common.Config;
using ObdaLor.Common.Properties;
using ObdaLor.MiProInterOp;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.MiProInterOp.ObjectInfo.Maps;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;
using ObdaLor.MiProInterOp.ObjectInfo.Tables;
using ObdaLor.ResourceViewer.Models;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.UI.Definitions;
using ObdaLor.UI.Interfaces;
using ObdaLor.UI.Models;
using ObdaLor.UI.Models.Data;
using ObdaLor.UI.ViewModels;
using Xunit;

namespace ObdaLor.Tests
{
    /// <summary>
    /// Jobs 8 and 9: the map window's tables are matched to the server and the map is uploaded
    /// through DataMatchViewModel as the data match view drives it, against the host stand-in and
    /// the server replacement; then the rules below: table and layer definitions, and the names
    /// the validator gives.
    /// </summary>
    [Collection("MapInfo host")]
    public class UploadTests : IDisposable
    {
        /// <summary>
        /// The same coordinate system string is answered for the session, the mapper and each
        /// native table. The CoordSysStringToEPSG answer maps it to 4326.
        /// </summary>
        private const string CoordSys = "CoordSys Earth Projection 1, 104";
        /// <summary>
        /// Uploaded layers are expected in a folder named after the map with "_Layers" appended;
        /// the trailing slash lets a layer name be added directly.
        /// </summary>
        private const string Layers = "/Maps/Roads Map_Layers/";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "obdalor-" + Guid.NewGuid().ToString("N"));

        public UploadTests()
        {
            // The message box answer below names a PresentationFramework type.
            WpfOnMono.Register();
        }

        public void Dispose()
        {
            if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Counts overwrite prompts and always answers Yes. The overwrite upload expects no prompt
        /// at all, because Overwrite is set before uploading.
        /// </summary>
        private sealed class MessageBoxAnswer : IMessageBoxWrapper
        {
            public int Asked { get; private set; }

            public MessageBoxResult DisplayOverWritePrompt(string message, IntPtr handle)
            {
                Asked++;
                return MessageBoxResult.Yes;
            }
        }

        /// <summary>
        /// Map window 7, "Roads Map": layer 1 a range theme by Pop over Towns (layer 2), layer 3
        /// Highways labelled by Name, layer 4 the database table rivers, layer 5 Lakes.
        /// </summary>
        private static MiProMapperInfo Map()
        {
            // Every layer is answered with its table name under info 1 and 78, followed by any
            // extra "key=value" infos. Split with a count of 2 keeps any '=' inside a value. For
            // example, layer(3, "Highways", {"15=Name"}) gives "LayerInfo(7, 3, 1) = Highways",
            // "LayerInfo(7, 3, 78) = Highways" and "LayerInfo(7, 3, 15) = Name".
            Func<int, string, string[], IEnumerable<string>> layer = (id, table, infos) => new[] { "1=" + table, "78=" + table }.Concat(infos)
                .Select(info => info.Split(new[] { '=' }, 2)).Select(info => $"LayerInfo(7, {id}, {info[0]}) = {info[1]}");
            // Each native table gets four TableInfo answers, ending with its file path. The
            // database table rivers is answered separately in the list below instead.
            Func<string, string, IEnumerable<string>> native = (table, file) => new[]
                { $"TableInfo({table}, 3) = 1", $"TableInfo({table}, 47) = 5", $"TableInfo({table}, 29) = {CoordSys}", $"TableInfo({table}, 19) = {file}" };
            // The answers cover the window, the mapper and the range theme on layer 1, then the
            // per-layer and per-table answers built by the two helpers.
            MapAnalysisTests.Host(new[]
                {
                    "FrontWindow() = 7", "WindowInfo(7, 3) = 1", "WindowInfo(7, 1) = Roads Map", $"SessionInfo(1) = {CoordSys}",
                    "MapperInfo(7, 1) = 10", "MapperInfo(7, 9) = 5", "MapperInfo(7, 12) = km", $"MapperInfo(7, 17) = {CoordSys}",
                    $"CoordSysStringToEPSG(\"{CoordSys}\") = 4326",
                    "LayerInfo(7, 1, 24) = 3", "LayerInfo(7, 1, 78) = Towns", "ThemeInfo(7, 1, 3) = Towns", "ThemeInfo(7, 1, 4) = 1",
                    "ThemeExpressionInfo(7, 1, 1, 1) = Pop", "ThemeExpressionInfo(7, 1, 1, 2) = 3", "MBToMISQL(\"Pop\", Towns) = Pop",
                    "RangeThemeInfo(7, 1, 1) = 2", "RangeThemeInfo(7, 1, 3) = T", "RangeThemeItemInfo(7, 1, 2, 6) = 5000",
                    "MBToMISQL(\"Name\", Highways) = Name",
                    "TableInfo(rivers, 3) = 5", "TableInfo(rivers, 19) = /maps/db/rivers.tab", "TableSchemaInfo(rivers, 1, 1) = public",
                    "TableConnectionInfo(rivers, 1, 1) = 1", "ServerConnectInfo(1, 1) = PostgreSQL PGIS"
                }
                .Concat(layer(2, "Towns", new string[0])).Concat(layer(3, "Highways", new[] { "15=Name", "84=Highways", "28=T" }))
                .Concat(layer(4, "rivers", new string[0])).Concat(layer(5, "Lakes", new string[0]))
                .Concat(native("Towns", "/maps/world/old/towns.tab")).Concat(native("Highways", "/maps/world/roads.tab"))
                .Concat(native("Lakes", "/maps/lakes.tab")));
            // The window ID comes from the host's FrontWindow answer, which is 7.
            return new MiProMapperInfo(MiProMapInterop.GetSelectedMapWindowId(), new MiProMapperNotSupportedInfos(), true, false);
        }

        /// <summary>
        /// Unlike the sign-in tests' controller, this one sets NamedResourceHelper and an admin
        /// ActiveConnection, and leaves SpectrumService null.
        /// </summary>
        private TestController Controller(SpectrumServerFixture server) => new TestController
        {
            MiProAddinService = server.MiProAddinService,
            NamedResourceHelper = server.NamedResourceHelper,
            ActiveConnection = new ConnectionConfig("admin", "admin", null, server.Url),
            ApplicationConfig = new ApplicationConfig(_folder)
        };

        /// <summary>
        /// A view model whose map folder /Maps was selected in the repository tree, which reloads
        /// a folder's contents on selection.
        /// </summary>
        private DataMatchViewModel SelectMaps(SpectrumServerFixture server, MessageBoxAnswer answer = null)
        {
            // When no answer is supplied, a fresh MessageBoxAnswer is used and the caller cannot
            // see its count.
            var viewModel = new DataMatchViewModel(Map(), Controller(server), answer ?? new MessageBoxAnswer());
            // The sender is null; the selected /Maps folder is what the view model uses.
            viewModel.MapRepositoryBrowser_OnTreeViewItemSelected(null, Folder(server));
            return viewModel;
        }

        /// <summary>
        /// A new DirectoryItem is built on each call, so its children are loaded from the server
        /// again each time.
        /// </summary>
        private static DirectoryItem Folder(SpectrumServerFixture server) =>
            new DirectoryItem(server.MiProAddinService) { Path = "/Maps", IsSubAdmin = true, IsSelected = true };

        /// <summary>
        /// Names come back as full repository paths, as the assertions show. Ordinal sorting puts
        /// uppercase before lowercase, so "Towns" sorts before "rivers".
        /// </summary>
        private static async Task<string[]> Names(SpectrumServerFixture server, string folder) =>
            (await server.MiProAddinService.GetResourcesForRepositoryPath(folder)).Details.Content.Select(c => c.Name).OrderBy(n => n, StringComparer.Ordinal).ToArray();

        private static async Task<JToken> Layer(SpectrumServerFixture server, string path) =>
            (await server.MiProAddinService.Describe<JObject>(path))["details"]["layer"];

        /// <summary>
        /// Lists the names of the layers that the stored "Roads Map" map refers to, sorted
        /// ordinally.
        /// </summary>
        private static async Task<string[]> MapLayers(SpectrumServerFixture server) =>
            (await server.MiProAddinService.Describe<JObject>("/Maps/Roads Map"))["details"]["describeMapResponse"]["MapDescription"]["layers"]
                .Select(l => (string)l["name"]).OrderBy(n => n, StringComparer.Ordinal).ToArray();

        [Fact]
        public async Task MatchFindsAConnectionPerTableReusesANamedTableMarksTheMissingOneAndSavesTheConnections()
        {
            using (var server = new SpectrumServerFixture())
            {
                // SignIn also marks the v6 service as supported, which the match and upload rely
                // on.
                await server.SignIn("admin");
                var viewModel = SelectMaps(server);

                Assert.True(viewModel.CanStartDataMatch);
                // The match returns true even though one table, Lakes, is left unmatched.
                Assert.True(await viewModel.StartDataMatch());

                var rows = viewModel.Tables.ToDictionary(t => t.LocalTableName);
                // The bracketed label is the last part of the connection path, followed by the
                // file's path inside the fixture's data folder, where world/old/towns.tab was
                // created.
                Assert.Equal("[files]world/old/towns.tab", rows["Towns"].ServerTablePath);
                Assert.True(rows["Towns"].TableExistsOnServer);
                Assert.Equal("[gis]public.rivers", rows["rivers"].ServerTablePath);
                Assert.Equal("public/rivers", rows["rivers"].ServerTable);
                // Highways reads world/roads.tab, which a named table already uses.
                Assert.True(rows["Highways"].NamedTableExistsOnServer);
                Assert.Equal("/Samples/NamedTables/roads", rows["Highways"].NamedTableRefName);
                // Lakes reads /maps/lakes.tab, and the fixture created no such file, so it has no
                // server table.
                Assert.False(rows["Lakes"].TableExistsOnServer);
                Assert.Equal(3, viewModel.SelectedTableIndex);
                Assert.Equal(string.Format(Resources.ExpressUI_TableMatchUnsuccessful, 3, 4), viewModel.StatusText);
                Assert.True(viewModel.DataMatchComplete);
                Assert.True(viewModel.CanUpload);
                Assert.Null(viewModel.AlertDetails);
                // Both connections used by the match are saved for this server, file connection
                // first.
                Assert.Equal(new[] { SpectrumServerFixture.FileConnection, SpectrumServerFixture.DatabaseConnection },
                    new ApplicationConfig(_folder).GetNamedConnectionsForServer(server.Url));

                // Matched again after named tables for roads and towns were put in the map's folder.
                foreach (var table in new[] { "towns", "z_roads" })
                    await server.MiProAddinService.Create("/Maps/" + table, ResourceType.NamedTable, "{ 'namedResourceType': 'NamedTable', 'connectionReference': '" +
                        SpectrumServerFixture.FileConnection + "', 'dataSourceType': 'tab', 'dataSourceName': '" + table.Replace("z_", "") + "', 'fileName': 'world/" + table + ".tab' }", false);
                // Selecting the folder again reloads its contents, so the two named tables just
                // created are visible to the next match.
                viewModel.MapRepositoryBrowser_OnTreeViewItemSelected(null, Folder(server));
                Assert.True(await viewModel.StartDataMatch());
                // Towns now refers to the new /Maps/towns named table; in the first match it had
                // none.
                Assert.Equal("/Maps/towns", viewModel.Tables.Single(t => t.LocalTableName == "Towns").NamedTableRefName);
            }
        }

        [Fact]
        public async Task UploadLeavesTablesLayersLabelSourceAndMapAndAgainWithOverwriteReplacesTheMap()
        {
            using (var server = new SpectrumServerFixture())
            {
                await server.SignIn("admin");
                var viewModel = SelectMaps(server);
                await viewModel.StartDataMatch();
                // New tables go under this folder instead of the map's own folder.
                viewModel.TablesParentFolder = "/Maps/Tables/";

                Assert.True(await viewModel.Upload());

                Assert.Empty(viewModel.ServerErrors);
                // Highways reuses the existing named table, so only Towns and rivers get tables of
                // their own under /Maps/Tables.
                Assert.Equal(new[] { "/Maps/Roads Map", "/Maps/Roads Map_Layers", "/Maps/Tables" }, await Names(server, "/Maps"));
                Assert.Equal(new[] { "/Maps/Tables/Towns", "/Maps/Tables/rivers" }, await Names(server, "/Maps/Tables"));
                var towns = await Layer(server, Layers + "Towns");
                Assert.Equal("/Maps/Tables/Towns", (string)towns["table"]["name"]);
                // The range theme answered for layer 1 is stored as a single CustomRangeTheme
                // whose expression is Pop.
                Assert.Equal("CustomRangeTheme", (string)towns["themeList"]["theme"].Single()["type"]);
                Assert.Equal("Pop", (string)towns["themeList"]["theme"][0]["expression"]);
                var highways = await Layer(server, Layers + "Highways");
                Assert.Equal("/Samples/NamedTables/roads", (string)highways["table"]["name"]);
                // The label source is named after its layer with "_Labels" appended, and the map's
                // label layer refers to the same source.
                Assert.Equal(Layers + "Highways_Labels", (string)highways["labelSourceRef"]["name"]);
                Assert.Equal(Layers + "Highways_Labels", (string)(await Layer(server, Layers + "Roads Map_LabelLayer"))["labelSource"].Single()["name"]);
                Assert.Equal("/Maps/Tables/rivers", (string)(await Layer(server, Layers + "rivers"))["table"]["name"]);
                var layers = new[] { Layers + "Highways", Layers + "Roads Map_LabelLayer", Layers + "Towns", Layers + "rivers" };
                // These are the four layer names, already in ordinal order; later assertions reuse
                // the array.
                Assert.Equal(layers, await MapLayers(server));
                // The folder used for the upload is saved as the last selected folder, with a
                // trailing slash.
                Assert.Equal("/Maps/", new ApplicationConfig(_folder).GetLastSelectedFolder());

                // Again onto the map picked in the tree, overwriting it, without rivers.
                var answer = new MessageBoxAnswer();
                viewModel = new DataMatchViewModel(Map(), Controller(server), answer);
                // Children.Task waits for the folder's contents to load. Single requires exactly
                // one map in /Maps, the one from the first upload.
                viewModel.MapRepositoryBrowser_OnMapResourceSelected(null, (await Folder(server).Children.Task).OfType<MapItem>().Single());
                // Overwrite is set before uploading, which is why the prompt count checked below
                // stays at zero.
                viewModel.Overwrite = true;
                // The exclusion is made before StartDataMatch, so the match leaves rivers out.
                viewModel.Tables.Single(t => t.LocalTableName == "rivers").UserExcluded = true;
                await viewModel.StartDataMatch();
                // Towns now reuses the named table that the first upload created.
                Assert.Equal("/Maps/Tables/Towns", viewModel.Tables.Single(t => t.LocalTableName == "Towns").NamedTableRefName);

                Assert.True(await viewModel.Upload());

                Assert.Equal(0, answer.Asked);
                Assert.Empty(viewModel.ServerErrors);
                // The rivers table from the first upload stays; excluding a table does not remove
                // it from the server.
                Assert.Equal(new[] { "/Maps/Tables/Towns", "/Maps/Tables/rivers" }, await Names(server, "/Maps/Tables"));
                // The rivers layer and the Highways_Labels source are still in the layers folder
                // after the overwrite.
                Assert.Equal(layers.Concat(new[] { Layers + "Highways_Labels" }).OrderBy(n => n, StringComparer.Ordinal), await Names(server, Layers.TrimEnd('/')));
                // Because of the ordinal sort, "rivers" is last in the array, so Take(3) is
                // exactly the layer list without rivers.
                Assert.Equal(layers.Take(3), await MapLayers(server));
            }
        }

        [Fact]
        public async Task ServerRefusingTheMapIsListedAsAResultErrorAndTheRestUploads()
        {
            using (var server = new SpectrumServerFixture())
            {
                await server.SignIn("admin");
                // A folder already occupies the map's path, so the server refuses to create the
                // map there.
                await server.MiProAddinService.CreateFolder("/Maps/Roads Map");
                var viewModel = SelectMaps(server);
                await viewModel.StartDataMatch();

                // Upload returns false because one resource was refused, even though the others
                // were created.
                Assert.False(await viewModel.Upload());

                var error = Assert.Single(viewModel.ServerErrors);
                Assert.Equal("Roads Map", error.FriendlyName);
                Assert.Equal(string.Format(Resources.ExpressUI_Resource_Error, Resources.NamedMap, "/Maps/Roads Map"), error.AlertDetails.Messages[0]);
                Assert.Contains("already exists", error.AlertDetails.Messages[1]);
                // Without TablesParentFolder set, the Towns and rivers tables land directly in
                // /Maps next to the folder that blocked the map.
                Assert.Equal(new[] { "/Maps/Roads Map", "/Maps/Roads Map_Layers", "/Maps/Towns", "/Maps/rivers" }, await Names(server, "/Maps"));
                // All five entries still reach the layers folder despite the refused map.
                Assert.Equal(5, (await Names(server, Layers.TrimEnd('/'))).Length);
            }
        }

        /// <summary>
        /// Each kind of table goes to the server with the data source type that matching compares.
        /// </summary>
        [Theory]
        [InlineData(TableType.Native, "world/roads.tab", @"{ 'dataSourceType': 'tab', 'fileName': 'world/roads.tab', 'readOnly': false }")]
        [InlineData(TableType.Raster, "world/relief.tab", @"{ 'dataSourceType': 'tab', 'fileName': 'world/relief.tab', 'readOnly': true }")]
        [InlineData(TableType.Shape, "shapes/parcels.shp", @"{ 'dataSourceType': 'shape', 'fileName': 'shapes/parcels.shp' }")]
        [InlineData(TableType.GeoPackage, "data/world.gpkg/roads", @"{ 'dataSourceType': 'geopackage', 'fileName': 'data/world.gpkg', 'dataSourceName': 'roads' }")]
        [InlineData(TableType.ODBC_Live, "public/rivers", @"{ 'dataSourceType': 'jdbc', 'schemaName': 'public', 'tableName': 'rivers' }")]
        public async Task TableDefinitionsCarryTheirDataSourceType(TableType type, string serverTable, string expected)
        {
            using (var server = new SpectrumServerFixture())
            {
                await server.SignIn("admin");
                // NamedTable = { ... } is a nested object initializer: it sets properties on the
                // instance the container already holds rather than assigning a new one.
                var table = new UiTableDataInfoContainer
                {
                    MiProTableInfoObject = new MIProTableInfo { TABLE_TYPE = type, TAB_INFO_CHARSET = "WindowsLatin1" },
                    ServerTableFolder = SpectrumServerFixture.FileConnection + "/",
                    ServerTableName = serverTable,
                    NamedTable = { NameInRepository = "T", FullPathInRepository = "/Maps/T" }
                };

                // Only the table is created here; no map or layer goes through this helper.
                var response = await new CreateResourceHelper(server.MiProAddinService).CreateTableResource(table);

                Assert.True(response.Success);
                // The definition is turned into a JObject so that each expected property can be
                // compared by name.
                var definition = JObject.FromObject(((TableResponse)response.Response).definition);
                Assert.Equal(SpectrumServerFixture.FileConnection, (string)definition["connectionReference"]);
                // Only the properties in the expected JSON are checked, so extra properties in the
                // definition do not fail the test.
                foreach (var property in JObject.Parse(expected).Properties())
                    Assert.Equal(property.Value, definition[property.Name]);
            }
        }

        /// <summary>
        /// Each row gives a theme object, the resource type its layer should be created as, and the
        /// type expected for the stored theme or layer.
        /// </summary>
        public static IEnumerable<object[]> ThemeKinds()
        {
            // The same expression and type lists are shared by every row; none of the tests
            // changes them.
            var expressions = new List<string> { "Pop" };
            var types = new List<int> { 3 };
            yield return new object[] { new MiProRangeThemeInfo { THEME_INFO_EXPRESSION_LIST = expressions, RANGETHEME_ITEM_INFO_LIST = new List<MiProRangeThemeItemInfo>() }, "NamedFeatureLayer", "CustomRangeTheme" };
            yield return new object[] { new MiProIndividualThemeInfo { THEME_INFO_EXPRESSION_LIST = expressions, INDIVTHEME_ITEM_INFO_LIST = new List<MiProIndividualThemeItemInfo>() }, "NamedFeatureLayer", "IndividualValueTheme" };
            yield return new object[] { new MiProDotDensityThemeInfo { THEME_INFO_EXPRESSION_LIST = expressions, DOTDENSITYTHEME_INFO_COLOR = "rgb(0,0,255)", THEME_ITEM_INFO = new MiProThemeItemInfo() }, "NamedFeatureLayer", "DotDensityTheme" };
            yield return new object[] { new MiProBarChartThemeInfo { THEME_INFO_EXPRESSION_LIST = expressions, THEME_INFO_EXPRESSION_TYPE_LIST = types }, "NamedBarLayer", "BarLayer" };
            yield return new object[] { new MiProPieChartThemeInfo { THEME_INFO_EXPRESSION_LIST = expressions, PIECHARTTHEME_INFO_PEN = new MapBasicPen() }, "NamedPieLayer", "PieLayer" };
            yield return new object[] { new MiProGraduatedThemeInfo
            {
                // Three empty item infos are supplied for the graduated symbol theme.
                THEME_INFO_EXPRESSION_LIST = expressions, GRADUATEDTHEME_INFO_SYMBOL = new MapBasic30Symbol(), GRADUATEDTHEME_INFO_NEGATIVE_SYMBOLS = new MapBasic30Symbol(),
                THEME_ITEM_INFO_LIST = Enumerable.Range(0, 3).Select(i => new MiProThemeItemInfo()).ToList()
            }, "NamedGraduatedSymbolLayer", "GraduatedSymbolLayer" };
        }

        /// <summary>
        /// Range, individual value and dot density themes go in a feature layer's theme list; bar,
        /// pie and graduated symbol themes become a layer of their own kind.
        /// </summary>
        [Theory]
        [MemberData(nameof(ThemeKinds))]
        public async Task EachThemeKindBecomesItsOwnDefinition(MiProThemeInfo theme, string resourceType, string kind)
        {
            using (var server = new SpectrumServerFixture())
            {
                await server.SignIn("admin");
                // Bar, pie and graduated themes go in OBJECT_THEME_LAYER with an empty theme list;
                // the other kinds go in LAYER_THEMES.
                var objectTheme = resourceType != "NamedFeatureLayer";
                var layer = new UiLayerDataInfoContainer
                {
                    MiProLayerInfoObject = new MiProLayerInfo
                    {
                        LAYER_INFO_ALIAS = "Towns",
                        LAYER_THEMES = objectTheme ? new List<MiProThemeInfo>() : new List<MiProThemeInfo> { theme },
                        OBJECT_THEME_LAYER = objectTheme ? theme : null
                    },
                    NamedTableReference = new UiNamedResource { FullPathInRepository = "/Maps/Towns" },
                    NamedLayer = { FullPathInRepository = "/Maps/Towns layer" }
                };

                var response = await new CreateResourceHelper(server.MiProAddinService).CreateLayerResource(layer);

                Assert.True(response.Success);
                // The resource type enum is compared through its name.
                Assert.Equal(resourceType, response.Response.type.ToString());
                var stored = await Layer(server, "/Maps/Towns layer");
                Assert.Equal("/Maps/Towns", (string)stored["table"]["name"]);
                // For object themes, the stored layer's own type is the kind; otherwise the kind
                // is the type of the theme list's single entry.
                Assert.Equal(kind, (string)(objectTheme ? stored["type"] : stored["themeList"]["theme"].Single()["type"]));
            }
        }

        /// <summary>
        /// When overwriting, a layer whose name a layer holds replaces it, and one whose name
        /// another kind of resource holds is renamed instead.
        /// </summary>
        [Fact]
        public async Task OverwriteReplacesALayerButRenamesAroundAnotherKindOfResource()
        {
            using (var server = new SpectrumServerFixture())
            {
                await server.SignIn("admin");
                // A layer already stands at the Highways layer path.
                await server.MiProAddinService.Create(Layers + "Highways", ResourceType.NamedFeatureLayer, "{\"namedResourceType\":\"NamedFeatureLayer\"}", false);
                // A label source, a different kind of resource, stands at the Towns layer path.
                await server.MiProAddinService.Create(Layers + "Towns", ResourceType.NamedFeatureLabelSource, "{\"namedResourceType\":\"NamedFeatureLabelSource\"}", false);
                var model = new DataMatchDataModel(Map());
                model.DataInfoContainer.NamedMap.Overwrite = true;

                // The model is synchronised directly, with no view model, against the map path,
                // the map's folder, the tables folder and the map name.
                await model.SyncModelWithNamedMapLocation("/Maps/Roads Map", "/Maps/", "/Maps/", "Roads Map", new UserDataValidator(server.NamedResourceHelper));

                var layers = model.DataInfoContainer.UiTableDataInfoCollection.SelectMany(t => t.UiLayerDataInfoCollection)
                    .ToDictionary(l => l.MiProLayerInfoObject.LAYER_INFO_ALIAS, l => l.NamedLayer);
                Assert.True(layers["Highways"].Overwrite);
                Assert.Equal(Layers + "Highways", layers["Highways"].FullPathInRepository);
                Assert.False(layers["Towns"].Overwrite);
                // Towns is moved around the label source by adding the suffix 1, and does not
                // overwrite it.
                Assert.Equal(Layers + "Towns1", layers["Towns"].FullPathInRepository);
                Assert.Equal(Layers + "rivers", layers["rivers"].FullPathInRepository);
                // Every table's named path is /Maps/ followed by its original server alias.
                model.DataInfoContainer.UiTableDataInfoCollection.ForEach(t => Assert.Equal("/Maps/" + t.OriginalServerTableAlias, t.NamedTable.FullPathInRepository));
            }
        }

        /// <summary>
        /// With or without overwriting, a new table is renamed around a name another new table
        /// took, and the label layer around a new layer's name that nothing on the server holds.
        /// </summary>
        [Fact]
        public async Task NamesTakenInTheSamePublishAreRenamedAround()
        {
            using (var server = new SpectrumServerFixture())
            {
                await server.SignIn("admin");
                // A named table already occupies /Maps/Lakes on the server.
                await server.MiProAddinService.Create("/Maps/Lakes", ResourceType.NamedTable, "{\"namedResourceType\":\"NamedTable\"}", false);
                // Both passes are expected to give the same result with Overwrite false and true.
                foreach (var overwrite in new[] { false, true })
                {
                    var model = new DataMatchDataModel(Map());
                    model.DataInfoContainer.NamedMap.Overwrite = overwrite;
                    var tables = model.DataInfoContainer.UiTableDataInfoCollection;
                    // The rivers table is given the name "Lakes1", which collides with names the
                    // Lakes table might take.
                    tables.Single(t => t.NamedTable.NameInRepository == "rivers").NamedTable.NameInRepository = "Lakes1";
                    var towns = tables.SelectMany(t => t.UiLayerDataInfoCollection).Single(l => l.MiProLayerInfoObject.LAYER_INFO_ALIAS == "Towns").NamedLayer;
                    // The Towns layer takes the label layer's default name, which nothing on the
                    // server holds.
                    towns.NameInRepository = "Roads Map_LabelLayer";

                    await model.SyncModelWithNamedMapLocation("/Maps/Roads Map", "/Maps/", "/Maps/", "Roads Map", new UserDataValidator(server.NamedResourceHelper));

                    // Every table must end up with a distinct path, whatever renaming that needs.
                    Assert.Equal(tables.Count, tables.Select(t => t.NamedTable.FullPathInRepository).Distinct().Count());
                    Assert.Equal(Layers + "Roads Map_LabelLayer", towns.FullPathInRepository);
                    // The layer keeps the name, and the label layer is moved to the same name with
                    // the suffix 1.
                    Assert.Equal(Layers + "Roads Map_LabelLayer1", model.DataInfoContainer.UiLabelLayerDataInfo.NamedLabelLayer.FullPathInRepository);
                }
            }
        }
    }
}
