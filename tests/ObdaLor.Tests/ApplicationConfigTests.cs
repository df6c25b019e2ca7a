/*
 * Tests that ApplicationConfig and OldApplicationConfig write to and read back from a config
 * folder on disk. Every read goes through a new instance, so each assertion sees what was
 * persisted, not state held in memory. Server lists, named connections, preferences and display
 * settings are each saved and read back in turn. The last two tests write a config file in the old
 * format, carry it over through SaveConnectionConfig with its second argument set to true, and
 * read the result back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObdaLor.Common.Config;
using ObdaLor.Common.Properties;
using Xunit;

namespace ObdaLor.Tests
{
    /// <summary>
    /// Jobs 4, 15 and 16 rest on the config file: each test writes through one ApplicationConfig
    /// and reads back through a second one on the same folder.
    /// </summary>
    public class ApplicationConfigTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own uniquely named
        /// folder under the temp path.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "obdalor-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(_folder, true);

        /// <summary>
        /// Each call gives a new instance on the same folder, which forces a read from disk instead
        /// of reuse of cached state.
        /// </summary>
        private ApplicationConfig NewConfig() => new ApplicationConfig(_folder);

        [Fact]
        public void ServersAndPasswordAreKeptWithTheSelectedServer()
        {
            // Saving a second server does not replace the first: both end up in the list, in the
            // order they were saved.
            NewConfig().SaveConnectionConfig(new ConnectionConfig("admin", "secret", null, "http://a"), false);
            NewConfig().SaveConnectionConfig(new ConnectionConfig("admin", "secret", null, "http://b"), false);

            ConnectionConfig read = NewConfig().GetConnectionConfig();

            Assert.Equal("http://b", read.Server);
            Assert.Equal(new[] { "http://a", "http://b" }, read.ServerList.Select(s => s.ServerUrl));
            // Only the server saved last is marked selected, and it is also what Server returns.
            Assert.Equal(new[] { false, true }, read.ServerList.Select(s => s.Selected));
            Assert.Equal("secret", read.Password);
            // The password reads back as "secret", but the literal text must not appear anywhere
            // in the file.
            Assert.DoesNotContain("secret", File.ReadAllText(NewConfig().GetConfigPath()));
        }

        [Fact]
        public void ServerListDropsTheOldestPastItsCap()
        {
            int cap = Settings.Default.maxRetainedServers;
            // The loop saves cap + 1 servers, s0 through s{cap}, which is one more than the list
            // may hold.
            for (int i = 0; i <= cap; i++)
                NewConfig().SaveConnectionConfig(new ConnectionConfig("u", "p", null, "http://s" + i), false);

            List<Server> servers = NewConfig().GetConnectionConfig().ServerList;

            // Exactly one entry is dropped, and it is s0, the first saved; the newest, saved last,
            // stays selected.
            Assert.Equal(cap, servers.Count);
            Assert.DoesNotContain(servers, s => s.ServerUrl == "http://s0");
            Assert.True(servers.Last().Selected);
        }

        [Fact]
        public void NamedConnectionsAreKeptPerServerUpToTheCap()
        {
            int cap = Settings.Default.maxRetainedConnections;
            // With cap 10, for example, this builds 13 connection paths, /C/conn0 through
            // /C/conn12.
            var many = Enumerable.Range(0, cap + 3).Select(i => "/C/conn" + i).ToList();
            NewConfig().SaveNamedConnectionsForServer(many, "http://a");
            NewConfig().SaveNamedConnectionsForServer(new List<string> { "/C/x", "/C/y" }, "http://b");

            // After the second server's 2 entries are saved, the first server is expected to keep
            // its first cap - 2 entries (8 when cap is 10). Together the two servers then hold cap
            // entries, and the entries dropped are the latest ones, not the oldest.
            Assert.Equal(many.Take(cap - 2), NewConfig().GetNamedConnectionsForServer("http://a"));
            Assert.Equal(new[] { "/C/x", "/C/y" }, NewConfig().GetNamedConnectionsForServer("http://b"));

            NewConfig().DeleteNamedConnectionsForServer("http://b");
            // Deleting one server's connections leaves an empty list rather than an error on the
            // next read.
            Assert.Empty(NewConfig().GetNamedConnectionsForServer("http://b"));
        }

        [Fact]
        public void PreferencesDisplayAndLastFolderReadBack()
        {
            ApplicationConfig config = NewConfig();
            // Before anything is saved, the zoom-visibility flag is the inverse of the UseScale
            // setting default.
            Assert.Equal(!Settings.Default.UseScale, config.IsUsingZoomVisibilityConstraint());

            config.SaveVisibilityConstraintPreference(false);
            config.SaveFriendlyNameConstraintPreference(false);
            config.SaveLastSelectedFolder("/Maps/Mine");
            DisplayConfig display = config.GetDisplayConfig();
            display.DesiredWidthInDockedMode = "321";
            // GetDisplayConfig is called first, then one field is changed and the whole object
            // saved, so the other fields keep their stored values.
            config.SaveDisplayConfig(display);

            ApplicationConfig again = NewConfig();
            Assert.False(again.IsUsingZoomVisibilityConstraint());
            Assert.False(again.IsUsingLayersFriendlyNameConstraint());
            Assert.Equal("/Maps/Mine", again.GetLastSelectedFolder());
            Assert.Equal("321", again.GetDisplayConfig().DesiredWidthInDockedMode);
            // State was never set, so it is expected to still read back as the settings default.
            Assert.Equal(Settings.Default.State, again.GetDisplayConfig().State);
        }

        [Fact]
        public void OldConfigIsCarriedOverWithItsEncryptedPassword()
        {
            // The old-format file lives in the subfolder named by oldConfigPath under the same
            // base folder the new config uses.
            string oldFolder = Path.Combine(_folder, Settings.Default.oldConfigPath);
            Directory.CreateDirectory(oldFolder);
            // The password is stored encrypted with EncryptionUtil, in the form the old format
            // keeps it.
            string encrypted = new EncryptionUtil().Encrypt("pw");
            File.WriteAllText(Path.Combine(oldFolder, Settings.Default.oldConfigName),
                "<userSettings><userName>bob</userName><userPassword>" + encrypted + "</userPassword>" +
                "<servers><server selected=\"False\">http://old1</server><server selected=\"True\">http://old2</server></servers>" +
                "<serverMapsDirPath>/C/last</serverMapsDirPath></userSettings>");
            var old = new OldApplicationConfig(_folder);
            Assert.True(old.ConfigExists());
            // Before the carry-over only the old config exists; the new one reports no file.
            Assert.False(NewConfig().ConfigExists());

            ConnectionConfig oldConnection = old.GetConnectionConfig();
            NewConfig().SaveConnectionConfig(oldConnection, true);

            ConnectionConfig read = NewConfig().GetConnectionConfig();
            Assert.Equal("bob", read.Username);
            Assert.Equal("pw", read.Password);
            // Of the two old servers, the one marked selected="True" becomes the selected server,
            // and both are kept.
            Assert.Equal("http://old2", read.Server);
            Assert.Equal(2, read.ServerList.Count);
            // The old serverMapsDirPath element is read back as the named connection last used.
            Assert.Equal("/C/last", old.GetNamedConnectionUsed());
            // The new file holds the very same encrypted string as the old file, while the
            // password still decrypts to "pw" on read.
            Assert.Contains(encrypted, File.ReadAllText(NewConfig().GetConfigPath()));
            Assert.True(NewConfig().ConfigExists());
        }

        [Fact]
        public void OldConfigWithNoSelectedServerIsStillCarriedOver()
        {
            string oldFolder = Path.Combine(_folder, Settings.Default.oldConfigPath);
            Directory.CreateDirectory(oldFolder);
            // Here no server is marked selected, and the password is stored as plain text, not
            // encrypted.
            File.WriteAllText(Path.Combine(oldFolder, Settings.Default.oldConfigName),
                "<userSettings><userName>bob</userName><userPassword>pw</userPassword><servers><server selected=\"False\">http://old1</server></servers></userSettings>");

            ConnectionConfig oldConnection = new OldApplicationConfig(_folder).GetConnectionConfig();
            NewConfig().SaveConnectionConfig(oldConnection, true);

            ConnectionConfig read = NewConfig().GetConnectionConfig();
            Assert.Equal("bob", read.Username);
            Assert.Equal("http://old1", read.ServerList.Single().ServerUrl);
            // An all-null ConnectionConfig compares unequal to what was read, so the carry-over
            // produced a config with content and not an empty default.
            Assert.False(new ConnectionConfig(null, null, null, null).Equals(read));
        }
    }
}
