/*
 * Exercises the add-in's REST client against a SpectrumServerFixture started fresh in each test.
 * Signing in through the fixture leaves a bearer token on the shared RequestsService.Instance,
 * which MiProAddinService, NamedResourceHelper and SpectrumService then use. EndTokenOnServer logs
 * that token out with a separate HttpClient to force the client down its sign-in-again path. The
 * last test points the shared instance at a silent socket with a short timeout, then restores the
 * timeout from settings in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using ObdaLor.Common.Exceptions;
using ObdaLor.MiProInterOp;
using ObdaLor.SpectrumSpatialInterop;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Exceptions;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.SpectrumSpatialInterop.Spectrum;
using ObdaLor.SpectrumSpatialInterop.Spectrum.Exceptions;
using Xunit;

namespace ObdaLor.Tests
{
    /// <summary>
    /// The add-in's REST client (RequestsService and the services over it) against the server
    /// replacement: sign-in, the calls NamedResourceHelper makes, and how server errors map to
    /// exceptions.
    /// </summary>
    public class ServerClientTests
    {
        /// <summary>
        /// Ends the client's current token on the server, as an expired session would.
        /// </summary>
        private static async Task EndTokenOnServer(SpectrumServerFixture server)
        {
            // Uses its own HttpClient carrying the client's Authorization header, so the logout
            // ends exactly the token RequestsService holds without going through the client's own
            // request handling.
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = RequestsService.Instance.Token;
                (await client.GetAsync(server.Url + "/security/rest/token/logout")).EnsureSuccessStatusCode();
            }
        }

        [Fact]
        public async Task SignInKeepsTheTokenAndSignsInAgainWhenTheTokenIsRefused()
        {
            using (var server = new SpectrumServerFixture())
            {
                await server.SignIn("admin");
                // Kept so its Parameter can be compared after the client signs in again.
                var token = RequestsService.Instance.Token;
                Assert.Equal("Bearer", token.Scheme);
                Assert.True(SpectrumUser.Instance.IsAuthenticated);

                await EndTokenOnServer(server);
                Response root = await server.MiProAddinService.GetResourcesForRepositoryPath("/");

                // The listing still succeeds after the token was ended, and the token parameter
                // has changed, so the client signed in again with its stored credentials.
                Assert.Contains(root.Details.Content, c => c.Name == "/Maps");
                Assert.NotEqual(token.Parameter, RequestsService.Instance.Token.Parameter);

                // With a wrong stored password, the sign-in that follows the next refused token
                // fails, and it surfaces as AccessDeniedException.
                RequestsService.Instance.Connection.Password = "wrong";
                await EndTokenOnServer(server);
                await Assert.ThrowsAsync<AccessDeniedException>(() => server.MiProAddinService.GetResourcesForRepositoryPath("/"));
            }
        }

        [Fact]
        public async Task SignInTakesTheUserNameFromTheReplyAndRefusesAWrongPassword()
        {
            using (var server = new SpectrumServerFixture())
            {
                await server.SignIn("bob");
                Assert.Equal("bob", RequestsService.Instance.Connection.Username);

                server.Connect("bob");
                RequestsService.Instance.Connection.Password = "wrong";
                await Assert.ThrowsAsync<AccessDeniedException>(() => server.SpectrumService.LogIn());
            }
        }

        [Fact]
        public async Task NamedConnectionsAreListedWithTheirDefinitions()
        {
            using (var server = new SpectrumServerFixture())
            {
                await server.SignIn("admin");

                // Each definition comes back typed by its connection kind: the file connection as
                // a FileDefinition pointing at the fixture's data folder, and the database
                // connection as a JdbcDefinition.
                List<NamedConnection> connections = await server.NamedResourceHelper.GetNamedConnectionsFromServer();

                var file = (FileDefinition)connections.Single(c => c.Name == SpectrumServerFixture.FileConnection).Definition;
                Assert.Equal(server.DataFolder, file.FilePath);
                var database = (JdbcDefinition)connections.Single(c => c.Name == SpectrumServerFixture.DatabaseConnection).Definition;
                Assert.Equal("postgis", database.DbType);
                Assert.Equal("gis", database.DriverProperties.User);
            }
        }

        [Fact]
        public async Task NamedTablesAreDescribedSearchedAndDataSourcesLocated()
        {
            using (var server = new SpectrumServerFixture())
            {
                await server.SignIn("admin");
                NamedResourceHelper helper = server.NamedResourceHelper;

                // The dictionary is keyed by the last path segment, so
                // "/Samples/NamedTables/roads" becomes "roads".
                Dictionary<string, TableResponse> described = await helper.FillDictionaryWithTableResponses(new List<string> { "/Samples/NamedTables/roads" });
                Assert.Equal(SpectrumServerFixture.FileConnection, described["roads"].definition.connectionReference);
                Assert.Equal("world/roads.tab", described["roads"].definition.fileName);

                // "Roads" finds the table whose file is roads.tab when the type is Native. The
                // same name gives nothing when the type is Shape, so the table type also filters
                // the search.
                List<SearchResponse> found = await helper.FindNamedTablesThatUseDataSource("", "Roads", TableType.Native);
                Assert.Equal(new[] { "/Samples/NamedTables/roads" }, found.Select(f => f.name));
                Assert.Empty(await helper.FindNamedTablesThatUseDataSource("", "roads", TableType.Shape));

                // The file is found by name in a subfolder, and subPath is relative to the
                // connection root: towns.tab becomes "world/old/towns.tab".
                LocateDataSourcesResponse located = await helper.FindTablesOnServer(SpectrumServerFixture.FileConnection, "", new List<string> { "towns.tab" }, null);
                Assert.Equal("world/old/towns.tab", located.datasourceItems.Single().subPath);

                // Looked up by schema "public" and name "Rivers", the server reports the table as
                // "rivers".
                LocateDatabaseDataSourceResponse database = await helper.FindDatabaseTablesOnServer(SpectrumServerFixture.DatabaseConnection, "public", "Rivers");
                Assert.Equal("rivers", database.datasourceItems.Single().tablename);

                BrowseConnection world = await server.MiProAddinService.BrowseNamedConnectionServerPath(SpectrumServerFixture.FileConnection, "world");
                // Children come back with connection-relative paths in name order, with the folder
                // old first and typed as folder.
                Assert.Equal(new[] { "world/old", "world/rivers.tab", "world/roads.tab" }, world.Children.Select(c => c.Path));
                Assert.Equal(BrowseConnectionType.folder, world.Children[0].Type);
            }
        }

        [Fact]
        public async Task ServerErrorsMapToTheirExceptions()
        {
            using (var server = new SpectrumServerFixture())
            {
                await server.SignIn("admin");
                var service = server.MiProAddinService;

                await service.CreateFolder("/Maps/New Folder");
                Assert.Contains((await service.GetResourcesForRepositoryPath("/Maps")).Details.Content, c => c.Name == "/Maps/New Folder");
                // A second create of the same path gives FolderAlreadyExistsException, and an
                // unknown repository path gives ResourceNotFoundException.
                await Assert.ThrowsAsync<FolderAlreadyExistsException>(() => service.CreateFolder("/Maps/New Folder"));
                await Assert.ThrowsAsync<ResourceNotFoundException>(() => service.GetResourcesForRepositoryPath("/Nothing"));
                // A parent-relative path under the file connection is answered as a bad request.
                await Assert.ThrowsAsync<BadRequestException>(() => service.BrowseNamedConnectionServerPath(SpectrumServerFixture.FileConnection, "../.."));
            }

            // Declared outside the using block so the service can still be called after the
            // unlicensed server is disposed.
            var spectrumService = (SpectrumService)null;
            using (var server = new SpectrumServerFixture(licensed: false))
            {
                await server.SignIn("admin");
                // Sign-in still works without a licence, but listing the repository throws
                // LimNotLicensedException.
                await Assert.ThrowsAsync<LimNotLicensedException>(() => server.MiProAddinService.GetResourcesForRepositoryPath("/"));
                spectrumService = server.SpectrumService;
            }
            // The server is stopped now, so nothing answers at its address.
            RequestsService.Instance.Init();
            // Signing in to the stopped address surfaces as ServerCommunicationException.
            await Assert.ThrowsAsync<ServerCommunicationException>(() => spectrumService.LogIn());

            // A server that takes the connection and never answers runs into the client's timeout.
            var silent = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            // The listener was bound to port 0, so the system picks a free port, which is read
            // back from LocalEndpoint. No connection is ever accepted or answered.
            silent.Start();
            RequestsService.Instance.Connection.Server = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port;
            RequestsService.Instance.HttpClientTimeout = 1;
            // Init follows the changes to address and timeout, as the test needs both in effect
            // for the next request.
            RequestsService.Instance.Init();
            try
            {
                // ThrowsAnyAsync also accepts types derived from OperationCanceledException, such
                // as TaskCanceledException, which a timed-out request may raise.
                await Assert.ThrowsAnyAsync<OperationCanceledException>(() => new MiProAddinService { RequestsService = RequestsService.Instance }.GetResourcesForRepositoryPath("/"));
            }
            finally
            {
                silent.Stop();
                // Restores the configured timeout on the shared instance, so later tests do not
                // run with the one-unit timeout.
                RequestsService.Instance.HttpClientTimeout = ObdaLor.Common.Properties.Settings.Default.requestTimeout;
            }
        }
    }
}
