/*
 * Reads connection settings from an older XML config file under the given app data folder and
 * exposes them through IApplicationConfig as a read-only source. Each lookup rebuilds the file
 * path from the folder and two Settings values, checks that the file exists, then loads and parses
 * the whole document again, so nothing is cached between calls. Servers, user name and password
 * come from the userSettings element. Any load or parse failure surfaces as
 * ConfigurationErrorException. Both save methods throw, and the timeout is a constant rather than
 * a stored value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using ObdaLor.Common.Properties;

namespace ObdaLor.Common.Config
{
    public class OldApplicationConfig : IApplicationConfig
    {
        private readonly string _appDataFolderPath;

        public OldApplicationConfig(string appDataFolderPath)
        {
            _appDataFolderPath = appDataFolderPath;
        }

        public bool ConfigExists()
        {
            string configPath = GetConfigPath();

            // GetConfigPath returns an empty string when the folder is missing, so an empty path
            // means no config.
            return !string.IsNullOrEmpty(configPath) && File.Exists(configPath);
        }

        public string GetConfigPath()
        {
            string configDirPath = Path.Combine(_appDataFolderPath, Settings.Default.oldConfigPath);
            // A missing config folder is reported as an empty path rather than a path to a file
            // that cannot exist.
            if (!Directory.Exists(configDirPath))
            {
                return string.Empty;
            }

            return Path.Combine(configDirPath, Settings.Default.oldConfigName);
        }

        public ConnectionConfig GetConnectionConfig()
        {
            List<Server> servers =
                GetServersUsernameAndPassword(out string serverUsername,
                    out string serverPassword);

            // Find returns null when no server has selected="True", including when the list is
            // empty because no config exists; the config then has no server.
            Server selectedServer = servers.Find(s => s.Selected);

            return new ConnectionConfig(serverUsername, serverPassword, servers, selectedServer?.ServerUrl);
        }

        /// <summary>
        /// Returns the serverMapsDirPath value, an empty string when no config file exists, or null
        /// when the element is absent.
        /// </summary>
        public string GetNamedConnectionUsed()
        {
            string resultStr = "";
            if (ConfigExists())
            {
                try
                {
                    XDocument configDoc = XDocument.Load(GetConfigPath());

                    XElement userSettings = configDoc.Element("userSettings");

                    resultStr = userSettings.Element("serverMapsDirPath")?.Value;
                }
                catch (Exception ex)
                {
                    // Wraps any failure, including a missing userSettings element, in the
                    // configuration exception type.
                    throw new ConfigurationErrorException(ex);
                }
            }

            return resultStr;
        }

        public void SaveConnectionConfig(ConnectionConfig connConfig, bool isConfigFromOldPlugin)
        {
            // Callers must not save through this implementation; it is only a source for reading.
            throw new NotImplementedException("Don't need to save anything to old config");
        }

        private List<Server> GetServersUsernameAndPassword(out string username, out string password)
        {
            List<Server> servers = new List<Server>();
            username = "";
            password = "";

            // With no config file, the method returns an empty list and empty credentials instead
            // of throwing.
            if (ConfigExists())
            {
                try
                {
                    XDocument configDoc = XDocument.Load(GetConfigPath());

                    XElement userSettings = configDoc.Element("userSettings");

                    XElement serversEl = userSettings.Element("servers");
                    // Descendants matches server elements at any depth under servers, not only
                    // direct children.
                    foreach (XElement serverEl in serversEl.Descendants("server"))
                    {
                        // Only the exact string "True" marks a server as selected. A missing
                        // selected attribute makes the access fail, and the catch below reports
                        // that as a configuration error.
                        servers.Add(serverEl.Attribute("selected").Value.Equals("True")
                            ? new Server(serverEl.Value, true)
                            : new Server(serverEl.Value, false));
                    }

                    // When userName or userPassword is absent, the null from the conditional
                    // access replaces the empty-string default.
                    username = userSettings.Element("userName")?.Value;
                    password = userSettings.Element("userPassword")?.Value;
                }
                catch (Exception ex)
                {
                    throw new ConfigurationErrorException(ex);
                }
            }

            return servers;
        }

        public int GetHttpClientTimeout()
        {
            // Fixed value that does not depend on the file's contents.
            return 150;
        }

        public void SaveHttpClientTimeout(int timeout)
        {
            throw new NotImplementedException("Don't need to save anything to old config");
        }

        /// <summary>
        /// The old config holds no visibility preference, so the default applies.
        /// </summary>
        public bool IsUsingZoomVisibilityConstraint()
        {
            return !Settings.Default.UseScale;
        }
    }
}
