using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using ObdaLor.Common;
using ObdaLor.Common.Config;
using ObdaLor.SpectrumSpatialInterop;
using ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.SpectrumSpatialInterop.Spectrum;
using Xunit;

// The client's services are singletons (RequestsService, SpectrumUser, VersionsManager), so tests
// run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObdaLor.Tests
{
    /// <summary>
    /// Starts the server replacement from stubs/ on a free loopback port, with a fresh repository:
    /// users admin (admin), bob (a sub-admin of /Users/bob), and carol (no rights);
    /// a file connection on a real folder, a database connection, and one named table. Services
    /// are joined to the shared RequestsService as the add-in joins them.
    /// </summary>
    public sealed class SpectrumServerFixture : IDisposable
    {
        public const string FileConnection = "/Connections/files";
        public const string DatabaseConnection = "/Connections/gis";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "obdalor-server-" + Guid.NewGuid().ToString("N"));
        private readonly SpectrumServer.Server _server;

        public SpectrumServerFixture(bool licensed = true)
        {
            WpfOnMono.Register();
            DataFolder = Path.Combine(_folder, "data");
            foreach (var file in new[] { "world/roads.tab", "world/rivers.tab", "world/old/towns.tab", "shapes/parcels.shp" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(DataFolder, file)));
                File.WriteAllText(Path.Combine(DataFolder, file), "");
            }
            string seed = Path.Combine(_folder, "seed.json");
            File.WriteAllText(seed, @"{ 'licensed': " + (licensed ? "true" : "false") + @",
  'users': [
    { 'name': 'admin', 'password': 'admin', 'roles': ['admin'] },
    { 'name': 'bob', 'password': 'bob', 'roles': ['spatial-sub-admin'], 'folders': ['/Users/bob'] },
    { 'name': 'carol', 'password': 'carol', 'roles': [] } ],
  'folders': ['/Maps', '/Samples/NamedTables'],
  'connections': [
    { 'path': '" + FileConnection + @"', 'type': 'file', 'folder': 'data' },
    { 'path': '" + DatabaseConnection + @"', 'type': 'jdbc', 'dbType': 'postgis', 'jdbcUrl': 'jdbc:postgresql://localhost/gis', 'user': 'gis',
      'schemas': { 'public': ['roads', 'rivers'] } } ],
  'resources': {
    '/Samples/NamedTables/roads': { 'namedResourceType': 'NamedTable', 'connectionReference': '" + FileConnection + @"',
      'dataSourceType': 'tab', 'dataSourceName': 'roads', 'fileName': 'world/roads.tab', 'readOnly': true, 'volatile': false } } }");

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server = new SpectrumServer.Server(seed);
            _server.Start(port);
            Url = "http://127.0.0.1:" + port;

            SpectrumService = new SpectrumService { RequestsService = RequestsService.Instance };
            MiProAddinService = new MiProAddinService { RequestsService = RequestsService.Instance };
            NamedResourceService = new NamedResourceService { RequestsService = RequestsService.Instance };
            NamedResourceHelper = new NamedResourceHelper(MiProAddinService, NamedResourceService);
        }

        public string Url { get; }
        public string DataFolder { get; }
        public SpectrumService SpectrumService { get; }
        public MiProAddinService MiProAddinService { get; }
        public NamedResourceService NamedResourceService { get; }
        public NamedResourceHelper NamedResourceHelper { get; }

        /// <summary>
        /// Points the shared client at this server as the given user, without signing in.
        /// </summary>
        public void Connect(string user)
        {
            RequestsService.Instance.Connection = new ConnectionConfig(user, user, null, Url);
            RequestsService.Instance.Init();
        }

        /// <summary>
        /// Signs in as the given user (the password is the name) on the v6 service.
        /// </summary>
        public async Task SignIn(string user)
        {
            Connect(user);
            await SpectrumService.LogIn();
            VersionsManager.Instance.IsMiProAddinV6Supported = true;
        }

        public void Dispose()
        {
            _server.Dispose();
            VersionsManager.Instance.Reset();
            Directory.Delete(_folder, true);
        }
    }
}
