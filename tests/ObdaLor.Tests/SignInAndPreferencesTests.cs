/*
 * Tests signing in through ConnectPageViewModel, signing out through TestController.Disconnect and
 * saving preferences, all against a SpectrumServerFixture. The map-page tests run against queued
 * MapInfo host answers. The client's RequestsService, SpectrumUser and VersionsManager are shared
 * singletons, so each test resets what it changed: Dispose clears the user's credentials and the
 * fixture resets the version flag. Each test instance gets its own temporary config folder. The
 * Connect helper fills the page, runs its connect command and reports what OnConnectedEvent said,
 * so a result of null means the page never reported a connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Threading.Tasks;
using MapInfo.Types;
using ObdaLor.Common;
using ObdaLor.Common.Config;
using ObdaLor.Common.Properties;
using ObdaLor.Core.Interfaces;
using ObdaLor.MiProInterOp;
using ObdaLor.MiProInterOp.ObjectInfo.Maps;
using ObdaLor.SpectrumSpatialInterop;
using ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.SpectrumSpatialInterop.Spectrum;
using ObdaLor.UI.Commands;
using ObdaLor.UI.Models;
using ObdaLor.UI.ViewModels;
using Xunit;

namespace ObdaLor.Tests
{
    /// <summary>
    /// The add-in's controller as the view models see it (the add-in entry is not in the build):
    /// services, config and the moves between screens, which it only counts.
    /// </summary>
    internal sealed class TestController : IAddInController
    {
        /// <summary>
        /// These are settable so each test can wire in the fixture's services. A bare
        /// TestController, as the home page test uses, leaves them all null.
        /// </summary>
        public IMiProAddinService MiProAddinService { get; set; }
        public ISpectrumService SpectrumService { get; set; }
        public INamedResourceHelper NamedResourceHelper { get; set; }
        public ConnectionConfig ActiveConnection { get; set; }
        public IApplicationConfig ApplicationConfig { get; set; }
        public IntPtr MainUiContainerHandle { get; set; }
        /// <summary>
        /// Only the work-around test reads this; it expects exactly one move to the data match view
        /// after Continue.
        /// </summary>
        public int DataMatchViewsShown { get; private set; }

        /// <summary>
        /// The navigation members do nothing, so view models can move between screens without any
        /// window existing.
        /// </summary>
        public void ShowWorkAroundView() { }
        public void ShowHomePage() { }
        public void ShowDataMatchView() => DataMatchViewsShown++;
        public void ShowMapUploaderWizard(MiProMapperInfo miProMapperInfo) { }
        public void ShowServersDialog(bool showInCenter = false) { }

        /// <summary>
        /// What the add-in's controller does once the user confirms signing out.
        /// </summary>
        public async Task<bool> Disconnect()
        {
            // The version flag is reset before logging out. The sign-out test expects
            // IsMiProAddinV6Supported to be false afterwards.
            VersionsManager.Instance.Reset();
            // After this, the sign-out test expects a request with the old token to get 401 and
            // RequestsService.Instance.Token to be null.
            await SpectrumService.LogOut();
            // The AsyncCommand built over this method passes this value to its TaskCompleted
            // handlers.
            return true;
        }
    }

    /// <summary>
    /// Jobs 2, 3 and 4: signing in through the connect page, signing out, and the preferences
    /// dialog, against the server replacement and a config folder of the test's own.
    /// </summary>
    public class SignInAndPreferencesTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test writes its config to a
        /// fresh folder. The "N" format gives a GUID without hyphens.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "obdalor-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // This clears the singleton user so the next test starts signed out; the refusal tests
            // assert IsAuthenticated is false.
            SpectrumUser.Instance.ClearCredentials();
            // The folder exists only once something has saved a config, so the check avoids
            // deleting a directory that was never created.
            if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
        }

        /// <summary>
        /// ActiveConnection and NamedResourceHelper are left null here. The config reads and writes
        /// the test's own folder.
        /// </summary>
        private TestController Controller(SpectrumServerFixture server) => new TestController
        {
            SpectrumService = server.SpectrumService,
            MiProAddinService = server.MiProAddinService,
            ApplicationConfig = new ApplicationConfig(_folder)
        };

        /// <summary>
        /// Fills in the connect page and presses Connect; returns what OnConnectedEvent reported,
        /// or null when it was not raised.
        /// </summary>
        private static async Task<bool?> Connect(ConnectPageViewModel page, string url, string user, string password)
        {
            // The value stays null if the event is never raised. That lets a refused sign-in (no
            // event) be told apart from a reported false.
            bool? connected = null;
            // The handler is attached before the command runs so that it catches an event raised
            // during execution.
            page.OnConnectedEvent += (source, c) => connected = c;
            page.SelectedServer = url;
            page.UserName = user;
            page.PassWord = password;
            await page.ConnectCommandAsync.ExecuteAsync(null);
            return connected;
        }

        [Fact]
        public async Task AdminSignsInAndTheServerIsSaved()
        {
            using (var server = new SpectrumServerFixture())
            {
                var page = new ConnectPageViewModel(Controller(server));

                Assert.True(await Connect(page, server.Url, "admin", "admin"));

                Assert.True(page.Connected);
                Assert.Null(page.AlertDetails);
                Assert.True(SpectrumUser.Instance.IsAuthenticated);
                Assert.True(VersionsManager.Instance.IsMiProAddinV6Supported);
                // A new ApplicationConfig instance reads from the folder, which shows the server
                // and user were written to disk and not only held in memory.
                var saved = new ApplicationConfig(_folder).GetConnectionConfig();
                Assert.Equal(server.Url, saved.Server);
                Assert.Equal("admin", saved.Username);

                // The data model signs in without an application config too, saving nothing.
                var withoutConfig = new ConnectPageDataModel(server.SpectrumService, server.MiProAddinService, null,
                    new ConnectionConfig("admin", "admin", new List<Server>(), server.Url));
                // A null application config is passed here; the login is still expected to
                // succeed.
                Assert.True(await withoutConfig.Login());
            }
        }

        /// <summary>
        /// Each row gives the user, the password, whether the URL should point at a closed port,
        /// and the expected alert title and first message. The users are carol with no roles, bob
        /// as a sub-admin, admin with a wrong password, and admin against nothing listening.
        /// </summary>
        public static IEnumerable<object[]> Refusals => new[]
        {
            new object[] { "carol", "carol", false, Resources.InsufficientPriviledges, Resources.InsufficientPriviledgesMessage },
            new object[] { "bob", "bob", false, Resources.InsufficientPriviledges, Resources.InsufficientSpatialSubAdminPriviledgesMessage },
            new object[] { "admin", "wrong", false, Resources.InvalidCredentials, Resources.InvalidCredentialsMessage },
            new object[] { "admin", "admin", true, Resources.CouldNotContactServer, Resources.UnresponsiveServer }
        };

        [Theory]
        [MemberData(nameof(Refusals))]
        public async Task RefusedSignInShowsItsOwnMessageAndSavesNothing(string user, string password, bool unreachable, string title, string message)
        {
            using (var server = new SpectrumServerFixture())
            {
                var url = server.Url;
                if (unreachable)
                {
                    // A loopback port that nothing listens on.
                    var probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    // Port 0 makes the OS pick a free port. The listener is stopped straight after
                    // its port is read, so connecting to that URL is refused.
                    url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
                    probe.Stop();
                }
                var page = new ConnectPageViewModel(Controller(server));
                AlertDetails shown = null;
                // The alert is captured at the moment the error event fires, rather than read once
                // the command has finished.
                page.RaiseErrorEvent += sender => shown = page.AlertDetails;

                Assert.Null(await Connect(page, url, user, password));

                Assert.False(page.Connected);
                Assert.False(SpectrumUser.Instance.IsAuthenticated);
                Assert.Equal(title, shown.Title);
                // Messages with a "{1}" placeholder take the user and then the URL; the others
                // take only the URL. For bob, string.Format(message, "bob", url) puts "bob" at {0}
                // and the URL at {1}.
                Assert.Equal(message.Contains("{1}") ? string.Format(message, user, url) : string.Format(message, url), shown.Messages[0]);
                // A refused sign-in must leave no config file in the test's folder.
                Assert.False(new ApplicationConfig(_folder).ConfigExists());
            }
        }

        /// <summary>
        /// Jobs 12 and 2: a MapBasic caller lists the named connections before anyone has signed
        /// in, through services created as the add-in's controller creates them.
        /// </summary>
        [Fact]
        public async Task NamedConnectionsListedBeforeSignInDoNotBreakTheSignIn()
        {
            using (var server = new SpectrumServerFixture())
            {
                var controller = Controller(server);
                // This MiProAddinService is created fresh and, unlike the fixture's, gets no
                // RequestsService assigned here.
                controller.MiProAddinService = new MiProAddinService();
                var helper = new NamedResourceHelper(controller.MiProAddinService, new NamedResourceService());
                // The method group is passed as the Func<Task> to await. Any exception type
                // satisfies the assertion.
                await Assert.ThrowsAnyAsync<Exception>(helper.GetNamedConnectionsFromServer);

                Assert.True(await Connect(new ConnectPageViewModel(controller), server.Url, "admin", "admin"));

                // The same helper instance that threw before sign-in must now succeed, so the
                // earlier failure must not leave it unusable.
                var connections = await helper.GetNamedConnectionsFromServer();
                Assert.Contains(connections, connection => connection.Name == SpectrumServerFixture.FileConnection);
            }
        }

        [Fact]
        public async Task SignOutEndsTheTokenOnTheServerAndForgetsTheUser()
        {
            using (var server = new SpectrumServerFixture())
            using (var client = new HttpClient())
            {
                var controller = Controller(server);
                Assert.True(await Connect(new ConnectPageViewModel(controller), server.Url, "admin", "admin"));
                // The token is read from the shared RequestsService right after the page signed
                // in.
                var token = RequestsService.Instance.Token;
                // A separate HttpClient carries the same token, so the probe checks whether the
                // server still accepts it, independently of the client's own state.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(token.Scheme, token.Parameter);
                var probe = server.Url + "/rest/Spatial/MIProAddinService/v6";
                // An OK status before sign-out shows the token was valid. The later 401 is then
                // down to the sign-out and nothing else.
                Assert.Equal(HttpStatusCode.OK, (await client.GetAsync(probe)).StatusCode);

                // As the sign-out button's command.
                var signOut = AsyncCommand.Create<bool>(controller.Disconnect);
                bool signedOut = false;
                // TaskCompleted hands over the bool that Disconnect returned.
                signOut.TaskCompleted += (sender, done) => signedOut = done;
                await signOut.ExecuteAsync(null);

                Assert.True(signedOut);
                Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync(probe)).StatusCode);
                Assert.Null(RequestsService.Instance.Token);
                Assert.False(SpectrumUser.Instance.IsAuthenticated);
                Assert.False(VersionsManager.Instance.IsMiProAddinV6Supported);
            }
        }

        [Fact]
        public void PreferencesDeleteAServerAndChangeBothMapOptions()
        {
            var config = new ApplicationConfig(_folder);
            config.SaveConnectionConfig(new ConnectionConfig("admin", "admin", null, "http://a"), false);
            config.SaveConnectionConfig(new ConnectionConfig("admin", "admin", null, "http://b"), false);
            config.SaveNamedConnectionsForServer(new List<string> { "/Connections/files" }, "http://a");
            // The visibility preference starts true and the friendly-name preference false, so
            // changing both to the other value is observable.
            config.SaveVisibilityConstraintPreference(true);
            config.SaveFriendlyNameConstraintPreference(false);

            var preferences = new PreferencesDialogViewModel(config);
            // ConvertToScale reads false while the zoom visibility constraint is true. After it is
            // set to true and saved, the constraint reads false, so each is the inverse of the
            // other.
            Assert.False(preferences.ConvertToScale);
            preferences.DeleteCommand.Execute(preferences.Servers.Single(s => s.ServerUrl == "http://a"));
            preferences.ConvertToScale = true;
            preferences.UseLayersFriendlyName = true;
            // The reads below use a fresh ApplicationConfig, so only what PersistPreferences wrote
            // to disk is checked.
            preferences.PersistPreferences();

            var read = new ApplicationConfig(_folder);
            Assert.Equal(new[] { "http://b" }, read.GetConnectionConfig().ServerList.Select(s => s.ServerUrl));
            Assert.Empty(read.GetNamedConnectionsForServer("http://a"));
            Assert.False(read.IsUsingZoomVisibilityConstraint());
            Assert.True(read.IsUsingLayersFriendlyNameConstraint());
        }
    }

    /// <summary>
    /// Jobs 5 and 7: the home page's map list and the work-around page, against the host stand-in.
    /// </summary>
    [Collection("MapInfo host")]
    public class MapPagesTests
    {
        private static void Host(params string[] answers)
        {
            // WPF types are registered before the host answers are queued through
            // MapAnalysisTests.Host.
            WpfOnMono.Register();
            MapAnalysisTests.Host(answers);
        }

        [Fact]
        public void HomePageListsTheHostsMapWindows()
        {
            // Windows 4 and 9 are maps, window 5 a browser.
            Host("NumWindows() = 3", "WindowID(1) = 4", "WindowID(2) = 5", "WindowID(3) = 9",
                "WindowInfo(4, 3) = 1", "WindowInfo(5, 3) = 2", "WindowInfo(9, 3) = 1",
                "WindowInfo(4,1) = Roads Map", "WindowInfo(5,1) = Roads Browser", "WindowInfo(9,1) = Rivers Map");

            // No services are given because the home page only queries the host.
            var home = new HomePageViewModel(new TestController());

            // Browser window 5 is left out; only the windows answered as maps appear, keyed by
            // their window ID.
            Assert.Equal(new Dictionary<int, string> { { 4, "Roads Map" }, { 9, "Rivers Map" } }, home.MapDictionary);
        }

        [Fact]
        public void WorkAroundContinuesWithoutTheExcludedLayer()
        {
            // Map window 7 with layers 1 (Roads) and 2 (Rivers); Rivers is translucent, which the
            // server cannot show, so the user is offered to leave it out.
            var answers = new List<string> { "WindowInfo(7, 3) = 1", "WindowInfo(7, 1) = Roads Map", "MapperInfo(7, 9) = 2" };
            // Each "id alias" string is split so that both layers get the same set of answers, for
            // example "LayerInfo(7, 2, 1) = Rivers" for layer 2.
            foreach (var layer in new[] { "1 Roads", "2 Rivers" }.Select(l => l.Split(' ')))
            {
                answers.AddRange(new[] { $"LayerInfo(7, {layer[0]}, 1) = {layer[1]}", $"LayerInfo(7, {layer[0]}, 78) = {layer[1]}",
                    $"LayerInfo(7, {layer[0]}, 15) = Name", $"LayerInfo(7, {layer[0]}, 84) = {layer[1]}", $"MBToMISQL(\"Name\", {layer[1]}) = Name",
                    $"TableInfo({layer[1]}, 3) = 1", $"TableInfo({layer[1]}, 47) = 5" });
            }
            // Only layer 2 gets this extra answer, and layer 2 is the one the test expects as the
            // single work-around error.
            answers.Add("LayerInfo(7, 2, 40) = 50");
            Host(answers.ToArray());
            // The map info is built from the answers queued just above, so Host must run first.
            var map = new MiProMapperInfo(7, new MiProMapperNotSupportedInfos(), true, false);
            var controller = new TestController();
            var workAround = new CreateMapWorkAroundViewModel(controller, map);
            // The error list is filled from the work-around layer infos that the map collected
            // while it was being built.
            workAround.BuildErrorCollection(map.ErrorsInMap.WorkAroundLayerInfos);

            var refused = Assert.Single(workAround.Errors);
            Assert.Equal(2, refused.LayerId);
            // Excluding the layer before Continue is what removes layer 2 and its table from the
            // map.
            refused.IsExcluded = true;
            workAround.ContinueCommand.Execute(null);

            Assert.Equal(1, controller.DataMatchViewsShown);
            Assert.Equal(new[] { 1 }, map.LayerInfos.Select(layer => layer.LAYER_ID));
            // Only the Roads table remains; the table behind the excluded Rivers layer is gone as
            // well.
            Assert.Equal(new[] { "Roads" }, Enumerable.Range(0, map.GetTablesCount()).Select(i => map.GetMiProTableInfo(i).TABLE_ALIAS));
        }
    }
}
