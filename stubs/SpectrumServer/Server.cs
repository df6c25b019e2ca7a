// Small stand-in replacement of the map server for tests and the example; not the real server.
// It serves only the REST calls the add-in makes, from an in-memory repository seeded from a JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SpectrumServer
{
    public sealed class Server : IDisposable
    {
        const string AddinBase = "/rest/Spatial/MIProAddinService";
        const string LicenseError = "com.g1.dcg.license.LicenseException";
        const string Folder = "Folder", Connection = "NamedConnection", Table = "NamedTable";
        static readonly string[] Permissions = { "READ", "MODIFY", "ADD", "REMOVE", "ALL" };

        readonly Seed _seed;
        /// <summary>
        /// The repository lives only in memory and is rebuilt from the seed file by each
        /// constructor, so nothing PUT outlasts the instance, unlike the real server's stored
        /// repository.
        /// </summary>
        readonly SortedDictionary<string, Node> _repo = new SortedDictionary<string, Node>(StringComparer.Ordinal);
        readonly Dictionary<string, User> _tokens = new Dictionary<string, User>();
        HttpListener _listener;
        Thread _thread;

        public Server(string seedFilePath)
        {
            var seedDir = Path.GetDirectoryName(Path.GetFullPath(seedFilePath));
            _seed = JsonConvert.DeserializeObject<Seed>(File.ReadAllText(seedFilePath), new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
            Add("/", Folder, null);
            foreach (var f in _seed.Folders.Concat(_seed.Users.SelectMany(u => u.Folders)))
                EnsureFolder(Norm(f));
            foreach (var c in _seed.Connections)
            {
                var path = Norm(c.Path);
                var def = new JObject { ["connectionType"] = c.Type, ["name"] = Leaf(path), ["namedResourceType"] = Connection };
                string dir = null;
                if (c.Type == "file")
                    def["filePath"] = dir = Path.GetFullPath(Path.Combine(seedDir, c.Folder)).TrimEnd(Path.DirectorySeparatorChar);
                else
                {
                    def["dbType"] = c.DbType;
                    def["jdbcUrl"] = c.JdbcUrl;
                    def["driverProperties"] = new JObject { ["user"] = c.User };
                }
                EnsureFolder(Parent(path));
                var node = Add(path, Connection, def);
                node.Dir = dir;
                node.Schemas = c.Schemas;
            }
            foreach (var r in _seed.Resources)
            {
                EnsureFolder(Parent(Norm(r.Key)));
                Add(Norm(r.Key), (string)r.Value["namedResourceType"] ?? throw new InvalidDataException(r.Key + " has no namedResourceType"), r.Value);
            }
        }

        public string BaseUrl { get; private set; }

        /// <summary>Listens on http://127.0.0.1:{port}/ and answers requests one at a time on a background thread.</summary>
        public void Start(int port)
        {
            BaseUrl = "http://127.0.0.1:" + port + "/";
            _listener = new HttpListener();
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            _thread = new Thread(Loop) { IsBackground = true, Name = "SpectrumServer" };
            _thread.Start();
        }

        public void Dispose()
        {
            if (_listener == null) return;
            _listener.Close();
            _thread.Join(5000);
            _listener = null;
        }

        void Loop()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch (Exception) { return; }
                int status = 200;
                JToken body;
                try { body = Handle(ctx.Request); }
                catch (HttpError e) { status = e.Status; body = new JObject { ["message"] = e.Message, ["type"] = e.Type }; }
                catch (Exception e) { status = 500; body = new JObject { ["message"] = e.ToString(), ["type"] = e.GetType().FullName }; }
                try
                {
                    var bytes = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
                    ctx.Response.StatusCode = status;
                    ctx.Response.ContentType = "application/json; charset=utf-8";
                    ctx.Response.ContentLength64 = bytes.Length;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
                catch (Exception) { }
            }
        }

        JToken Handle(HttpListenerRequest req)
        {
            var raw = req.RawUrl;
            var q = raw.IndexOf('?');
            var path = q < 0 ? raw : raw.Substring(0, q);
            var query = (q < 0 ? "" : raw.Substring(q + 1)).Split('&').Where(s => s.Length > 0).Select(s => s.Split(new[] { '=' }, 2))
                .GroupBy(p => Unescape(p[0])).ToDictionary(g => g.Key, g => g.First().Length > 1 ? Unescape(g.First()[1]) : "");
            string body;
            using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
            var auth = req.Headers["Authorization"] ?? "";

            if (path == "/security/rest/token/access/session/0")
                return SignIn(auth);
            if (path == "/security/rest/token/logout")
            {
                _tokens.Remove(auth.StartsWith("Bearer ") ? auth.Substring(7) : "");
                return new JObject();
            }
            User user;
            if (!auth.StartsWith("Bearer ") || !_tokens.TryGetValue(auth.Substring(7), out user))
                throw new HttpError(401, "Missing or expired access token", "AccessDenied");
            if (!_seed.Licensed)
                throw new HttpError(500, LicenseError + ": the server has no licence for the spatial services", LicenseError);

            if (path == "/rest/Spatial/NamedResourceService/internal/acl/user")
            {
                string role;
                return query.TryGetValue("role", out role) ? new JObject { [role] = HasRole(user, role) } : new JObject();
            }
            if (Take(ref path, "/rest/Spatial/NamedResourceService/internal/local/acl/resources/propagate"))
            {
                Get(Norm(path));
                return new JObject();
            }
            if (!Take(ref path, AddinBase))
                throw new HttpError(404, "No service at " + path, "NotFound");
            Take(ref path, "/v6");
            if (path == "")
                return new JObject { ["service"] = "MIProAddinService" };
            if (Take(ref path, "/resources/isSubAdmin"))
                return new JObject { ["isSubAdmin"] = Administers(user, Norm(path)) };
            if (Take(ref path, "/resources/subAdmin/folders"))
                return SubAdminFolders(user, Norm(path));
            if (Take(ref path, "/resources/describe"))
                return new JArray(Parse<JArray>(body).Select(p => Describe(Get(Norm((string)p)))));
            if (Take(ref path, "/resources/search"))
                return Search(Norm(path), Arg(query, "dataSourceName"), Arg(query, "dataSourceType"));
            if (Take(ref path, "/resources"))
            {
                if (req.HttpMethod == "PUT")
                    return Put(Norm(path), Parse<JObject>(body), Arg(query, "update") == "true");
                if (req.HttpMethod != "GET")
                    throw new HttpError(405, req.HttpMethod + " is not served", "MethodNotAllowed");
                return GetResource(Get(Norm(path)), Arg(query, "type"), Arg(query, "descendants") == "true");
            }
            if (Take(ref path, "/support/connections/browse"))
                return Browse(FileConnection(Norm(path)), (Arg(query, "path") ?? "").Trim().Trim('/'));
            if (path == "/support/connections/locateDataSources")
                return LocateDataSources(Parse<JObject>(body));
            if (path == "/support/connections/locateDatabaseDataSources")
                return LocateDatabaseDataSources(Parse<JObject>(body));
            throw new HttpError(404, "No service at " + path, "NotFound");
        }

        JObject SignIn(string auth)
        {
            string[] cred = null;
            try
            {
                if (auth.StartsWith("Basic "))
                    cred = Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))).Split(new[] { ':' }, 2);
            }
            catch (FormatException) { }
            var user = cred == null || cred.Length < 2 ? null : _seed.Users.FirstOrDefault(u => u.Name == cred[0] && u.Password == cred[1]);
            if (user == null)
                throw new HttpError(401, "Invalid user name or password", "AccessDenied");
            var token = NewToken();
            _tokens[token] = user;
            return new JObject { ["access_token"] = token, ["session"] = NewToken(), ["username"] = user.Name };
        }

        /// <summary>Paths below folder that the user administers, relative to folder: every child folder for an admin, the sub-admin's own folders otherwise.</summary>
        JArray SubAdminFolders(User user, string folder)
        {
            Get(folder);
            var paths = IsAdmin(user)
                ? _repo.Values.Where(n => n.Type == Folder && Parent(n.Path) == folder && n.Path != "/").Select(n => n.Path)
                : user.Folders.Select(Norm).Where(f => IsUnder(f, folder));
            return new JArray(paths.Distinct().Select(p => folder == "/" ? p : p.Substring(folder.Length)));
        }

        JObject GetResource(Node node, string type, bool descendants)
        {
            if (node.Type != Folder)
                return Describe(node);
            var listing = Content(node);
            listing["Details"] = new JObject
            {
                ["Content"] = new JArray(_repo.Values
                    .Where(n => (descendants ? IsUnder(n.Path, node.Path) : n.Path != "/" && Parent(n.Path) == node.Path) && (type == null || n.Type == type))
                    .Select(Content))
            };
            return listing;
        }

        JObject Put(string path, JObject def, bool update)
        {
            var type = (string)def["namedResourceType"];
            if (type == null)
                throw new HttpError(400, "namedResourceType is missing", "BadRequest");
            Node old;
            if (_repo.TryGetValue(path, out old) && (!update || old.Type == Folder))
                throw new HttpError(409, "Resource " + path + " already exists", "ResourceAlreadyExists");
            // Missing folders on the way are created, as for the layers folder beside a new map.
            EnsureFolder(Parent(path));
            if (Get(Parent(path)).Type != Folder)
                throw new HttpError(404, "Folder " + Parent(path) + " not found", "NotFound");
            var node = Add(path, type, def);
            if (old != null) node.Created = old.Created;
            return type == Folder ? GetResource(node, null, false) : Describe(node);
        }

        JArray Search(string folder, string name, string type)
        {
            Get(folder);
            var wanted = type == "shp" ? "shape" : type?.ToLowerInvariant();
            return new JArray(_repo.Values
                .Where(n => n.Type == Table && IsUnder(n.Path, folder) && string.Equals(DataSourceName(n), name, StringComparison.OrdinalIgnoreCase)
                    && (wanted == null || DataSourceType(n.Definition) == wanted))
                .Select(n => new JObject { ["type"] = Table, ["name"] = n.Path }));
        }

        JObject Browse(Node conn, string rel)
        {
            var full = Path.GetFullPath(Path.Combine(conn.Dir, rel));
            if (full != conn.Dir && !full.StartsWith(conn.Dir + Path.DirectorySeparatorChar))
                throw new HttpError(400, "Path leaves the connection", "BadRequest");
            Func<string, string, bool, JObject> entry = (p, type, leaf) =>
                new JObject { ["Path"] = p, ["Type"] = type, ["Leaf"] = leaf, ["Children"] = new JArray() };
            Func<string, string> kind = f => Path.GetExtension(f).ToLowerInvariant() == ".gpkg" ? "geopackage" : "file";
            if (File.Exists(full))
                return entry(rel, kind(full), kind(full) == "file");
            if (!Directory.Exists(full))
                throw new HttpError(404, "No file or folder " + rel, "NotFound");
            var result = entry(rel, "folder", false);
            Func<string, string> child = f => rel == "" ? Path.GetFileName(f) : rel + "/" + Path.GetFileName(f);
            foreach (var d in Directory.GetDirectories(full).OrderBy(d => d, StringComparer.Ordinal))
                ((JArray)result["Children"]).Add(entry(child(d), "folder", false));
            foreach (var f in Directory.GetFiles(full).OrderBy(f => f, StringComparer.Ordinal))
                ((JArray)result["Children"]).Add(entry(child(f), kind(f), kind(f) == "file"));
            return result;
        }

        JObject LocateDataSources(JObject request)
        {
            var conn = FileConnection(Norm((string)request["NamedConnection"]));
            var start = Path.Combine(conn.Dir, ((string)request["SubPath"] ?? "").Trim('/'));
            if (!Directory.Exists(start))
                throw new HttpError(404, "No folder " + request["SubPath"], "NotFound");
            var names = new HashSet<string>((request["DataSources"] ?? new JArray()).Select(t => (string)t), StringComparer.OrdinalIgnoreCase);
            return new JObject
            {
                ["datasourceItems"] = new JArray(Directory.GetFiles(start, "*", SearchOption.AllDirectories)
                    .Where(f => names.Contains(Path.GetFileName(f))).OrderBy(f => f, StringComparer.Ordinal)
                    .Select(f => new JObject { ["name"] = Path.GetFileName(f), ["subPath"] = f.Substring(conn.Dir.Length + 1).Replace('\\', '/') }))
            };
        }

        JObject LocateDatabaseDataSources(JObject request)
        {
            var conn = Get(Norm((string)request["NamedConnection"]));
            if (conn.Schemas == null)
                throw new HttpError(400, conn.Path + " is not a database connection", "BadRequest");
            string owner = (string)request["Owner"], table = (string)request["TableName"];
            return new JObject
            {
                ["datasourceItems"] = new JArray(conn.Schemas
                    .Where(s => string.IsNullOrEmpty(owner) || s.Key.Equals(owner, StringComparison.OrdinalIgnoreCase))
                    .SelectMany(s => s.Value.Where(t => t.Equals(table, StringComparison.OrdinalIgnoreCase))
                        .Select(t => new JObject { ["owner"] = s.Key, ["tablename"] = t })))
            };
        }

        /// <summary>The resource as the server describes it: a connection, a table, a map, a layer, or just the common fields.</summary>
        JObject Describe(Node n)
        {
            if (n.Type == Connection)
                return new JObject
                {
                    ["Name"] = n.Path, ["Type"] = n.Type, ["CreatedDate"] = n.Created, ["ModifiedDate"] = n.Modified,
                    ["Permissions"] = new JArray(Permissions), ["Messages"] = Messages(n), ["Definition"] = n.Definition
                };
            var r = new JObject
            {
                ["name"] = n.Path, ["type"] = n.Type, ["createdDate"] = n.Created, ["modifiedDate"] = n.Modified,
                ["permissions"] = new JArray(Permissions), ["messages"] = Messages(n)
            };
            var map = n.Definition?["map"] as JObject;
            var layer = n.Definition?["layer"] as JObject;
            if (n.Type == Table)
            {
                var d = (JObject)n.Definition.DeepClone();
                d.Remove("connection");
                d.Remove("connectionDefinition");
                d["dataSourceName"] = DataSourceName(n);
                d["dataSourceType"] = DataSourceType(n.Definition);
                d["connectionName"] = d["connectionName"] ?? Leaf(Norm((string)d["connectionReference"]));
                d["namedResourceType"] = Table;
                r["definition"] = d;
            }
            else if (map != null)
            {
                var md = (JObject)(map["mapDescription"]?.DeepClone() ?? new JObject());
                md["layers"] = FillTableRefs(md["layers"] as JArray);
                var view = map["viewDescription"];
                r["details"] = new JObject
                {
                    ["describeMapResponse"] = new JObject
                    {
                        ["MapDescription"] = md,
                        ["ViewDescription"] = new JObject { ["zoom"] = view?["zoom"], ["center"] = view?["center"], ["bounds"] = new JObject { ["crs"] = view?["center"]?["crs"] } }
                    }
                };
            }
            else if (layer != null)
            {
                var l = (JObject)layer.DeepClone();
                if (l["layer"] is JArray)
                    l["layer"] = FillTableRefs((JArray)l["layer"]);
                r["details"] = new JObject { ["layer"] = l };
            }
            return r;
        }

        /// <summary>Layer references with the named table of each stored feature layer filled in; group layers keep an empty reference.</summary>
        JArray FillTableRefs(JArray refs)
        {
            refs = refs ?? new JArray();
            foreach (var entry in refs.OfType<JObject>().Where(e => string.IsNullOrEmpty((string)e["namedTableRef"])))
            {
                Node layer;
                if (_repo.TryGetValue(Norm((string)entry["name"]), out layer) && layer.Definition?["layer"]?["table"]?["name"] != null)
                    entry["namedTableRef"] = layer.Definition["layer"]["table"]["name"];
            }
            return refs;
        }

        JArray Messages(Node n)
        {
            string code = null;
            Node conn;
            if (n.Type == Connection && n.Dir != null && !Directory.Exists(n.Dir))
                code = "FOLDER_NOT_FOUND";
            else if (n.Type == Table && !(_repo.TryGetValue(Norm((string)n.Definition["connectionReference"]), out conn) && conn.Type == Connection))
                code = "CONNECTION_NOT_FOUND";
            return code == null ? new JArray() : new JArray(new JObject { ["type"] = "ERROR", ["code"] = code });
        }

        static JObject Content(Node n) => new JObject
        {
            ["Name"] = n.Path, ["Type"] = n.Type, ["CreatedDate"] = n.Created.ToString("o"),
            ["Permissions"] = new JArray(Permissions), ["Ext"] = new JObject { ["Leaf"] = n.Type != Folder }
        };

        static string DataSourceName(Node n)
        {
            var d = n.Definition;
            var file = (string)d["fileName"];
            return (string)d["dataSourceName"] ?? (string)d["dbTable"] ?? (string)d["tableName"]
                ?? (file != null ? Path.GetFileNameWithoutExtension(file) : Leaf(n.Path));
        }

        static string DataSourceType(JObject d)
        {
            return (string)d["dataSourceType"];
        }

        Node Get(string path)
        {
            Node node;
            if (!_repo.TryGetValue(path, out node))
                throw new HttpError(404, "Resource " + path + " not found", "NotFound");
            return node;
        }

        Node FileConnection(string path)
        {
            var node = Get(path);
            if (node.Dir == null)
                throw new HttpError(400, path + " is not a file connection", "BadRequest");
            return node;
        }

        Node Add(string path, string type, JObject def)
        {
            var now = DateTime.UtcNow;
            return _repo[path] = new Node { Path = path, Type = type, Definition = def, Created = now, Modified = now };
        }

        void EnsureFolder(string path)
        {
            if (_repo.ContainsKey(path)) return;
            EnsureFolder(Parent(path));
            Add(path, Folder, null);
        }

        static bool IsAdmin(User u) => u.Roles.Contains("admin") || u.Roles.Contains("spatial-admin");

        static bool Administers(User u, string path) =>
            IsAdmin(u) || u.Folders.Select(Norm).Any(f => f == path || IsUnder(path, f));

        // The access-control name subAdmin stands for the spatial-sub-admin account role.
        static bool HasRole(User u, string role) =>
            u.Roles.Contains(role) || (role == "subAdmin" && u.Roles.Contains("spatial-sub-admin"));

        static T Parse<T>(string body) where T : JToken
        {
            // Dates stay strings, so a stored definition comes back as it was sent.
            try { return JToken.ReadFrom(new JsonTextReader(new StringReader(body)) { DateParseHandling = DateParseHandling.None }) as T ?? throw new HttpError(400, "Body is not a JSON " + typeof(T).Name, "BadRequest"); }
            catch (JsonException e) { throw new HttpError(400, "Body does not parse: " + e.Message, "BadRequest"); }
        }

        /// <summary>Repository path from a raw URL path: empty and doubled slashes dropped, each segment URL-decoded.</summary>
        static string Norm(string raw) =>
            "/" + string.Join("/", (raw ?? "").Split('/').Where(s => s.Length > 0).Select(Unescape));

        static string Unescape(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));

        static string Parent(string path) => path.LastIndexOf('/') <= 0 ? "/" : path.Substring(0, path.LastIndexOf('/'));

        static string Leaf(string path) => path.Substring(path.LastIndexOf('/') + 1);

        static bool IsUnder(string path, string folder) => path != folder && path.StartsWith(folder.TrimEnd('/') + "/");

        static string Arg(Dictionary<string, string> query, string key)
        {
            string value;
            return query.TryGetValue(key, out value) ? value : null;
        }

        static bool Take(ref string path, string prefix)
        {
            if (path != prefix && !path.StartsWith(prefix + "/")) return false;
            path = path.Substring(prefix.Length);
            return true;
        }

        static string NewToken()
        {
            var bytes = new byte[24];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(bytes);
            return Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_');
        }

        sealed class HttpError : Exception
        {
            public HttpError(int status, string message, string type) : base(message) { Status = status; Type = type; }
            public int Status { get; }
            public string Type { get; }
        }

        sealed class Node
        {
            public string Path, Type, Dir;
            public DateTime Created, Modified;
            public JObject Definition;
            public Dictionary<string, List<string>> Schemas;
        }

        sealed class User
        {
            public string Name, Password;
            public List<string> Roles = new List<string>(), Folders = new List<string>();
        }

        sealed class ConnectionSeed
        {
            public string Path, Type = "file", Folder, DbType, JdbcUrl, User;
            public Dictionary<string, List<string>> Schemas;
        }

        sealed class Seed
        {
            public bool Licensed = true;
            public List<User> Users = new List<User>();
            public List<string> Folders = new List<string>();
            public List<ConnectionSeed> Connections = new List<ConnectionSeed>();
            public Dictionary<string, JObject> Resources = new Dictionary<string, JObject>();
        }
    }
}
