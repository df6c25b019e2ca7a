using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace ObdaLor.Common.Config
{
    /// <summary>
    /// Each public read and save reloads the whole XML file from disk and saves it again, so the
    /// file on disk is the only shared state between calls and nothing is cached in this object.
    /// </summary>
    public class ApplicationConfig : IApplicationConfig
    {
        private readonly string _appDataFolderPath;
        private readonly EncryptionUtil _encryptionUtil;

        //XML tags start
        private const string USER_SETTINGS = "userSettings";
        private const string DISPLAY_SETTINGS = "displaySettings";
        private const string CONNECTION_SETTINGS = "connectionSettings";
        private const string SERVERS = "servers";
        private const string SERVER = "server";
        private const string SELECTED = "selected";
        private const string TRUE = "true";
        private const string USER_NAME = "username";
        private const string PASSWORD = "password";
        private const string NAMED_CONNECTIONS = "namedconnections";
        private const string NAMED_CONNECTION = "namedconnection";
        private const string LAST_SELECTED_FOLDER = "lastSelectedFolder";
        private const string ZOOM_VISIBILITY_CONSTRAINT = "zoomVisibilityConstraint";
        private const string HTTP_CLIENT_TIMEOUT = "requesttimeout";
        private const string USE_FRIENDLY_NAME_CONSTRAINT = "useFriendlyNameConstraint";
        //XML tags end

        public ApplicationConfig(string appDataFolderPath)
        {
            _appDataFolderPath = appDataFolderPath;
            _encryptionUtil = new EncryptionUtil();
        }

        #region Exists Configuration
        /// <summary>
        /// Checks if the Configuration File (.config.xml) exists or not
        /// </summary>
        /// <returns>'true' if the file exists, otherwise 'false'</returns>
        public bool ConfigExists()
        {
            return File.Exists(GetConfigPath());
        }
        #endregion

        public bool ServerListUpdated { get; set; }

        /// <summary>
        /// Retrieves the full path of the Configuration File. 
        /// If its directory doesn't exist, a new directory is created.
        /// </summary>
        /// <returns>Full path to the Configuration File</returns>
        public string GetConfigPath()
        {
            // Creating the folder here means every caller of GetConfigPath, including
            // ConfigExists, may create the directory as a side effect, although the file itself is
            // only created by a save.
            string configDir = Path.Combine(_appDataFolderPath, Properties.Settings.Default.configPath);

            if (!Directory.Exists(configDir))
            {
                Directory.CreateDirectory(configDir);
            }

            return Path.Combine(configDir, Properties.Settings.Default.configName);
        }

        #region Display Configuration
        public DisplayConfig GetDisplayConfig()
        {
            DisplayConfig displayConfig;

            // When the file exists but has no display section, the defaults are written back so
            // later reads find a complete section.
            if (ConfigExists()) // Config file is found at last working directory
            {
                XDocument doc = XDocument.Load(GetConfigPath());

                // Accessing settings section of Configuration file
                if (!doc.Elements(USER_SETTINGS).Elements(DISPLAY_SETTINGS).Any())
                {
                    displayConfig = GetDisplayDefaultsFromConfig();
                    SaveDisplayConfig(displayConfig);
                }
                else
                {
                    // The null-conditional is a guard only; the check above already proved the
                    // element exists.
                    XElement settings = doc.Element(USER_SETTINGS)
                        ?.Element(DISPLAY_SETTINGS);
                    displayConfig = new DisplayConfig();
                    SetDisplayConfigFromXml(displayConfig, settings);
                }
            }
            else
            {
                displayConfig = GetDisplayDefaultsFromConfig();
                SaveDisplayConfig(displayConfig);
            }

            return displayConfig;
        }

        private DisplayConfig GetDisplayDefaultsFromConfig()
        {
            return new DisplayConfig(
                Properties.Settings.Default.State,
                Properties.Settings.Default.SideIn,
                Properties.Settings.Default.CanFloat,
                Properties.Settings.Default.CanAutoHide,
                Properties.Settings.Default.DesiredWidthInDockedMode);
        }

        /// <summary>
        /// Only properties with a matching child element are set, so a missing element leaves that
        /// property null rather than failing. Every property of DisplayConfig must be a string,
        /// because the XML text is assigned without conversion.
        /// </summary>
        private void SetDisplayConfigFromXml(DisplayConfig displayConfig, XElement settings)
        {
            foreach (PropertyInfo propertyInfo in displayConfig.GetType().GetProperties())
            {
                string value = settings?.Element(propertyInfo.Name)?.Value;
                if (value != null)
                {
                    propertyInfo.SetValue(displayConfig, value);
                }
            }
        }

        /// <summary>
        /// Writes one element per property, using an empty string for null so the element still
        /// exists and can later be updated in place by SetXmlFromDisplayConfig.
        /// </summary>
        private void CreateXmlFromDisplayConfig(DisplayConfig displayConfig, XElement settings)
        {
            foreach (PropertyInfo propertyInfo in displayConfig.GetType().GetProperties())
            {
                string value = (string)propertyInfo.GetValue(displayConfig) ?? "";
                settings.Add(new XElement(propertyInfo.Name, value));
            }
        }

        /// <summary>
        /// Updates existing elements only; a property whose element is absent from the file is not
        /// added, and a null value leaves the stored text unchanged.
        /// </summary>
        private void SetXmlFromDisplayConfig(DisplayConfig displayConfig, XElement settings)
        {
            foreach (PropertyInfo propertyInfo in displayConfig.GetType().GetProperties())
            {
                string value = (string)propertyInfo.GetValue(displayConfig);
                if (value != null)
                {
                    settings?.Element(propertyInfo.Name)?.SetValue(value);
                }
            }
        }

        /// <summary>
        /// Saves the displayConfig object to the Configuration file.
        /// If the file doesn't exist, a new one is created. Otherwise,
        /// the existing file is updated.
        /// </summary>
        /// <param name="displayConfig">Object containing Display Settings</param>
        public void SaveDisplayConfig(DisplayConfig displayConfig)
        {
            // Load the configuration file for saving display settings.
            XDocument doc = ConfigExists() ? XDocument.Load(GetConfigPath()) :
                new XDocument();

            XElement userSettingsElement = doc.Element(USER_SETTINGS);
            if (userSettingsElement == null)
            {
                userSettingsElement = new XElement(USER_SETTINGS);
                doc.Add(userSettingsElement);
            }

            // The first save writes every property of DisplayConfig, which is why later saves can
            // rely on updating the elements that are already there.
            if (!userSettingsElement.Elements(DISPLAY_SETTINGS).Any())
            {
                XElement displaySettings = new XElement(DISPLAY_SETTINGS);
                CreateXmlFromDisplayConfig(displayConfig, displaySettings);
                userSettingsElement.Add(displaySettings);
            }
            else
            {
                XElement displaySettings = userSettingsElement.Element(DISPLAY_SETTINGS);
                SetXmlFromDisplayConfig(displayConfig, displaySettings);
            }

            doc.Save(GetConfigPath());
        }

        #endregion

        #region Zoom Visibility Constraint

        /// <summary>
        /// Returns the visibility toggle preference set by the user as stored in the
        /// Configuration File. If the visibility toggle config does not exist,
        /// a new xml node is created with default settings as defined in the resource file.
        /// The config indicates the type of visibility toggle to be used for custom tools.
        /// When 'true', Visibility is controlled by the zoom slider.
        /// When 'false', Visibility is controlled by the checkbox corresponding to custom tool.
        /// </summary>
        /// <returns>"true" if Zoom Slider is in use, otherwise "false" for Checkbox</returns>
        public bool IsUsingZoomVisibilityConstraint()
        {
            // Without a file the default is returned but nothing is written, unlike the case
            // below, which persists the default.
            if (!ConfigExists())
            {
                // The stored flag is the inverse of the UseScale setting, so UseScale = true means
                // the checkbox is used and this returns false.
                return !Properties.Settings.Default.UseScale;
            }

            // This assumes the file has a userSettings root; a file without one makes the Elements
            // call below throw.
            XElement visibilityPreferenceRoot = XDocument.Load(GetConfigPath())
                .Element(USER_SETTINGS);

            if (!visibilityPreferenceRoot.Elements(ZOOM_VISIBILITY_CONSTRAINT).Any())
            {
                SaveVisibilityConstraintPreference(!Properties.Settings.Default.UseScale);
                return !Properties.Settings.Default.UseScale;
            }
            // bool.Parse accepts "true" and "false" in any case, which matches what XElement
            // writes for a bool; any other text throws FormatException.
            return bool.Parse(visibilityPreferenceRoot.Element(ZOOM_VISIBILITY_CONSTRAINT)?.Value);
        }

        /// <summary>
        /// Saves the visibility toggle preference set by the user to the configuration file.
        /// If entry does not exist in the config, a new xml node is created and is updated 
        /// from the options window. Otherwise the xml node is updated with the value provided.
        /// </summary>
        /// <param name="isZoomVisibilityConstraint">Zoom visibility is in use if 'true'</param>
        public void SaveVisibilityConstraintPreference(bool isZoomVisibilityConstraint)
        {
            XDocument configuration = ConfigExists() ? XDocument.Load(GetConfigPath()) :
                new XDocument();

            XElement visibilityPreferenceRoot = configuration.Element(USER_SETTINGS);
            if (visibilityPreferenceRoot == null)
            {
                visibilityPreferenceRoot = new XElement(USER_SETTINGS);
                configuration.Add(visibilityPreferenceRoot);
            }

            // If the node element is not in configuration file, create it now
            if (!visibilityPreferenceRoot.Elements(ZOOM_VISIBILITY_CONSTRAINT).Any())
            {
                // XElement writes a bool as lowercase "true" or "false", which bool.Parse above
                // can read back.
                XElement visibilityPreference = new XElement(ZOOM_VISIBILITY_CONSTRAINT,
                    isZoomVisibilityConstraint);
                visibilityPreferenceRoot.Add(visibilityPreference);
            }
            else
            {
                // All we are trying to do is to update the xml node in
                // configuration with the user preference.
                XElement visibilityPreference = visibilityPreferenceRoot.Element(ZOOM_VISIBILITY_CONSTRAINT);
                visibilityPreference?.SetValue(isZoomVisibilityConstraint);
            }

            configuration.Save(GetConfigPath());
        }

        #endregion

        #region Layers FriendlyName Constraint

        /// <summary>
        /// Returns the Layers FriendlyName Constraint preference set by the user as stored in the
        /// Configuration File. If the use friendly name constraint config does not exist,
        /// a new xml node is created with default settings as defined in the resource file.
        /// The config indicates which column to use for checking the attributes to apply before running a custom tool.
        /// When 'true', FriendlyName column in Layers panel is used.
        /// When 'false', Note that column in the Layers panel is used.
        /// </summary>
        public bool IsUsingLayersFriendlyNameConstraint()
        {
            // Mirrors IsUsingZoomVisibilityConstraint, except that the setting is used as is
            // rather than inverted.
            if (!ConfigExists())
            {
                return Properties.Settings.Default.UseFriendlyName;
            }

            // A file without a userSettings root makes the Elements call below throw.
            XElement layersFriendlyNameConstraint = XDocument.Load(GetConfigPath())
                .Element(USER_SETTINGS);

            if (!layersFriendlyNameConstraint.Elements(USE_FRIENDLY_NAME_CONSTRAINT).Any())
            {
                SaveFriendlyNameConstraintPreference(Properties.Settings.Default.UseFriendlyName);
                return Properties.Settings.Default.UseFriendlyName;
            }
            return bool.Parse(layersFriendlyNameConstraint.Element(USE_FRIENDLY_NAME_CONSTRAINT)?.Value);
        }

        /// <summary>
        /// Saves the Layers FriendlyName Constraint preference set by the user to the configuration file.
        /// If entry does not exist in the config, a new xml node is created and is updated 
        /// from the options window. Otherwise the xml node is updated with the value provided.
        /// </summary>
        /// <param name="useLayersFriendlyName">Use FriendlyName if 'true'</param>
        public void SaveFriendlyNameConstraintPreference(bool useLayersFriendlyName)
        {
            XDocument configuration = ConfigExists() ? XDocument.Load(GetConfigPath()) :
                new XDocument();

            XElement layersFriendlyNameConstraint = configuration.Element(USER_SETTINGS);
            if (layersFriendlyNameConstraint == null)
            {
                layersFriendlyNameConstraint = new XElement(USER_SETTINGS);
                configuration.Add(layersFriendlyNameConstraint);
            }

            // If the node element is not in configuration file, create it now
            if (!layersFriendlyNameConstraint.Elements(USE_FRIENDLY_NAME_CONSTRAINT).Any())
            {
                XElement friendlyNameConstraint = new XElement(USE_FRIENDLY_NAME_CONSTRAINT,
                    useLayersFriendlyName);
                layersFriendlyNameConstraint.Add(friendlyNameConstraint);
            }
            else
            {
                // All we are trying to do is to update the xml node in
                // configuration with the user preference.
                XElement friendlyNameConstraint = layersFriendlyNameConstraint.Element(USE_FRIENDLY_NAME_CONSTRAINT);
                friendlyNameConstraint?.SetValue(useLayersFriendlyName);
            }

            configuration.Save(GetConfigPath());
        }
        #endregion

        #region Last Selected Folder

        /// <summary>
        /// Returns the last selected folder path under data connection manager
        /// which was selected by the user to access XML Documents.
        /// </summary>
        /// <returns>Last selected folder path</returns>
        public string GetLastSelectedFolder()
        {
            // An empty string, never null, when there is no file or no entry, so callers can pass
            // the result straight to path or dialog APIs.
            if (!ConfigExists())
            {
                return "";
            }

            XElement lastSelectedFolderRoot = XDocument.Load(GetConfigPath())
                .Element(USER_SETTINGS);

            return lastSelectedFolderRoot.Elements(LAST_SELECTED_FOLDER).Any() ?
                lastSelectedFolderRoot.Element(LAST_SELECTED_FOLDER)?.Value : "";
        }

        /// <summary>
        /// Saves the path to the specified folder to the Configuration File.
        /// </summary>
        /// <param name="path">Full path to the selected folder</param>
        public void SaveLastSelectedFolder(string path)
        {
            // Null or empty paths are ignored, so a cancelled folder dialog does not clear the
            // stored folder.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            // Check if config file already exists
            XDocument configuration = ConfigExists() ? XDocument.Load(GetConfigPath()) :
                new XDocument();

            XElement lastSelectedFolderRoot = configuration.Element(USER_SETTINGS);
            if (lastSelectedFolderRoot == null)
            {
                lastSelectedFolderRoot = new XElement(USER_SETTINGS);
                configuration.Add(lastSelectedFolderRoot);
            }

            if (!lastSelectedFolderRoot.Elements(LAST_SELECTED_FOLDER).Any())
            {
                XElement lastSelectedFolder = new XElement(LAST_SELECTED_FOLDER, path);
                lastSelectedFolderRoot.Add(lastSelectedFolder);
            }
            else
            {
                XElement lastSelectedFolder = lastSelectedFolderRoot.Element(LAST_SELECTED_FOLDER);
                lastSelectedFolder?.SetValue(path);
            }

            configuration.Save(GetConfigPath());
        }
        #endregion

        #region Connection Config

        /// <summary>
        /// Retrieves the Connection Configuration from the Configuration File if it exists.
        /// Otherwise, the Connection Configuration is read from the Configuration Settings file.
        /// </summary>
        /// <returns>ConnectionConfig object containing Server, Username and Password</returns>
        public ConnectionConfig GetConnectionConfig()
        {
            // This stays null when the file has no userSettings root, and callers must handle
            // that.
            ConnectionConfig connectionConfig = null;

            if (ConfigExists()) // Config file is found at last working directory
            {
                XElement settings = XDocument.Load(GetConfigPath())
                    .Element(USER_SETTINGS);

                // A file without a connection section yields the built-in defaults, but unlike the
                // display settings nothing is written back.
                if (settings != null && !settings.Elements(CONNECTION_SETTINGS).Any())
                {
                    connectionConfig = GetConnectionDefaultsFromConfig();
                }
                else if (settings != null)
                {
                    XElement connectionSettings = settings.Element(CONNECTION_SETTINGS);
                    List<Server> serverList = new List<Server>();
                    string selectedServer = "";
                    if (connectionSettings != null)
                    {
                        XElement servers = connectionSettings.Element(SERVERS);
                        if (servers != null)
                        {
                            // Descendants also matches server elements nested below SERVERS.
                            // SaveConnectionConfig wraps the list in an extra servers element, so
                            // the server entries are not direct children.
                            foreach (XElement element in servers.Descendants(SERVER))
                            {
                                var xElementAttribute = element.Attribute(SELECTED);
                                // Only the exact lowercase text "true" counts as selected, which
                                // matches how XAttribute writes a bool. If several entries are
                                // marked, the last one wins as the selected server.
                                if (xElementAttribute != null && xElementAttribute.Value.Equals(TRUE))
                                {
                                    selectedServer = element.Value;
                                    serverList.Add(new Server(element.Value, true));
                                }
                                else
                                {
                                    serverList.Add(new Server(element.Value, false));
                                }
                            }
                        }

                        // The password is decrypted here, so the object returned holds plain text;
                        // SaveConnectionConfig encrypts it again unless told it is already
                        // encrypted.
                        connectionConfig = new ConnectionConfig(
                            connectionSettings.Element(USER_NAME)?.Value,
                            _encryptionUtil.Decrypt(connectionSettings.Element(PASSWORD)?.Value),
                            serverList,
                            selectedServer);
                    }
                }
            }
            else // Config file is not configured yet, so use default settings
            {
                connectionConfig = GetConnectionDefaultsFromConfig();
            }

            return connectionConfig;
        }

        private ConnectionConfig GetConnectionDefaultsFromConfig()
        {
            // The defaults hold a single server, marked selected, which is also the selected
            // server name.
            List<Server> serverList = new List<Server>
                    {new Server(Properties.Settings.Default.defaultServerName, true)};
            return new ConnectionConfig(
                Properties.Settings.Default.username,
                Properties.Settings.Default.password,
                serverList,
                Properties.Settings.Default.defaultServerName);
        }

        /// <summary>
        /// Saves the connConfig object to the Configuration file.
        /// If the file doesn't exist, a new one is created. Otherwise,
        /// the existing file is updated.
        /// </summary>
        /// <param name="connConfig">Object containing Connection Settings</param>
        /// <param name="isConfigFromOldPlugin">If true, no need to save the config again since its already
        /// present in config. Otherwise, save the config.</param>
        public void SaveConnectionConfig(ConnectionConfig connConfig, bool isConfigFromOldPlugin)
        {
            // No point in persisting as there are no changes
            ConnectionConfig currConnConfig = GetConnectionConfig();
            // Equals compares only username, password and selected server, so a change only to
            // ServerList is not saved through this overload.
            if (connConfig.Equals(currConnConfig))
                return;
            // Saving the config from the old plug-in keeps its server list and its already
            // encrypted password exactly as given.
            if (isConfigFromOldPlugin)
                SaveConnectionConfig(connConfig.Username, connConfig.Password, connConfig.ServerList, true);
            else
            {
                List<Server> sortedUniqueServerList = GetServerListToSave(connConfig.Server);
                SaveConnectionConfig(connConfig.Username, connConfig.Password, sortedUniqueServerList, false);
            }
        }

        /// <summary>
        /// Saves the Username, Password and Server List
        /// into the Configuration File. If the file exists, the contents
        /// of the file are overridden. Otherwise, a new file is created.
        /// </summary>
        /// <param name="username">Username for the server</param>
        /// <param name="password">Password for the server</param>
        /// <param name="savedServersList">The LIST of Servers containing Selected State to be persisted. 
        /// Should only have 'maxRetainedServers +1' number of servers</param>
        /// <param name="passwordAlreadyEncrypted">True if password is already encrpted, otherwise if plaintext</param>
        public void SaveConnectionConfig(string username, string password, List<Server> savedServersList,
            bool passwordAlreadyEncrypted)
        {
            // Check if config file already exists
            XDocument configuration = ConfigExists() ? XDocument.Load(GetConfigPath()) :
                new XDocument();

            // The list of servers is built before the root is checked; the root is added only
            // after that if it is missing.
            XElement settingsRoot = configuration.Element(USER_SETTINGS);

            // Blank passwords are stored as they are. EncryptionUtil also skips text that already
            // has its marker, so encrypting twice is avoided even without the flag.
            if (!string.IsNullOrWhiteSpace(password))
                password = (passwordAlreadyEncrypted) ? password : _encryptionUtil.Encrypt(password);

            // This trims the oldest entries from the front, skipping index 0 when that entry is
            // selected. For example, with a limit of 2 and [A*, B, C], B is removed, leaving [A*,
            // C]. The caller's list is changed in place.
            while (savedServersList.Count > Properties.Settings.Default.maxRetainedServers)
                savedServersList.RemoveAt(savedServersList[0].Selected ? 1 : 0);

            //Add "servers" tag
            XElement serversList = new XElement(SERVERS);
            foreach (Server savedServer in savedServersList)
            {
                // The selected attribute is written as "true" or "false", which the exact match in
                // GetConnectionConfig relies on.
                var xAttrSelected = new XAttribute(SELECTED, savedServer.Selected);
                XElement serverNode = new XElement(SERVER, savedServer.ServerUrl);
                serverNode.Add(xAttrSelected);
                serversList.Add(serverNode);
            }

            if (settingsRoot == null)
            {
                settingsRoot = new XElement(USER_SETTINGS);
                configuration.Add(settingsRoot);
            }

            //Don't have any connection settings, go on and add them
            if (settingsRoot.Elements(CONNECTION_SETTINGS).Count() == 0)
            {
                // The SERVERS element built above is wrapped in a second SERVERS element here,
                // giving servers/servers/server; readers use Descendants so they still find the
                // entries.
                XElement connectionSettings = new XElement(CONNECTION_SETTINGS,
                    new XElement(USER_NAME, username),
                    new XElement(PASSWORD, password),
                    new XElement(SERVERS, serversList)
                );
                settingsRoot.Add(connectionSettings);
            }
            else
            {
                // userName and password nodes are child elements of "connectionSettings"
                XElement connectionSettings = settingsRoot.Element(CONNECTION_SETTINGS);

                connectionSettings?.Element(USER_NAME)?.SetValue(username);
                connectionSettings?.Element(PASSWORD)?.SetValue(password);

                // Update Server list node
                connectionSettings?.Element(SERVERS)?.Remove();
                connectionSettings?.Add(serversList);
            }

            configuration.Save(GetConfigPath());
        }

        /// <summary>
        /// Returns the stored servers in file order with only the given server selected. A server
        /// not yet in the list is appended at the end, so the newest entry is last and the trimming
        /// in SaveConnectionConfig drops the oldest first.
        /// </summary>
        private List<Server> GetServerListToSave(string selectedServer)
        {
            List<Server> sortedUniqueServerList = new List<Server>();
            if (ConfigExists())
            {
                XElement settings = XDocument.Load(GetConfigPath())
                                .Element(USER_SETTINGS)?.Element(CONNECTION_SETTINGS);

                if (settings != null)
                {
                    // This throws NullReferenceException when a connection section exists without
                    // a servers element.
                    foreach (XElement element in settings.Element(SERVERS).Descendants(SERVER))
                    {
                        sortedUniqueServerList.Add(new Server(element.Value, false));
                    }
                }
            }

            foreach (Server server in sortedUniqueServerList)
            {
                server.Selected = server.ServerUrl.Equals(selectedServer);
            }

            // Contains compares by ServerUrl only, so the selected flag in this probe has no
            // effect.
            if (!sortedUniqueServerList.Contains(new Server(selectedServer, true)))
            {
                sortedUniqueServerList.Add(new Server(selectedServer, true));
            }

            return sortedUniqueServerList;
        }

        /// <summary>
        /// Retrieve the list of named connections stored in config file for the specified server.
        /// </summary>
        /// <param name="server">Current server</param>
        /// <returns>List of All Named Connections (No Duplicates)</returns>
        public List<string> GetNamedConnectionsForServer(string server)
        {
            // Returns null, not an empty list, when the server is empty, the file is missing or
            // there is no userSettings root; an empty list means none were stored for that server.
            if (!string.IsNullOrEmpty(server) && ConfigExists())
            {
                XElement xElement = XDocument.Load(GetConfigPath()).Element(USER_SETTINGS);

                if (xElement != null)
                {
                    IEnumerable<XElement> namedConns = xElement.Elements(NAMED_CONNECTIONS);
                    List<string> namedConnections = new List<string>();

                    foreach (XElement child in namedConns.Descendants(NAMED_CONNECTION))
                    {
                        // Entries without a server attribute never match any server.
                        if (child.HasAttributes)
                        {
                            var xServer = child.Attribute(SERVER);
                            if (xServer != null && string.Equals(server, xServer.Value))
                            {
                                namedConnections.Add(child.Value);
                            }
                        }
                    }

                    return namedConnections;
                }
            }

            return null;
        }

        /// <summary>
        /// Stores the list of named connections, sorted by last used, to the config file for suggested input on later use.
        /// </summary>
        /// <param name="namedConnections">List of Named Connections</param>
        /// <param name="server">Current server</param>
        public void SaveNamedConnectionsForServer(List<string> namedConnections, string server)
        {
            // No point in saving empty connections or just the one entry, there will be equal or fewer named connections already there
            // But there's one exception, namedConnectionsFromSamples will have 1 entry, let's remove it because it never means anything
            if (namedConnections == null || namedConnections.Count == 0 || String.IsNullOrEmpty(server) ||
                (namedConnections.Count == 1 && Properties.Settings.Default.namedConnectionsFromSamples.Contains(namedConnections[0])))
            {
                return;
            }

            string configPath = GetConfigPath();

            XDocument configuration = ConfigExists() ? XDocument.Load(configPath) :
                new XDocument();

            XElement settingsRoot = configuration.Element(USER_SETTINGS);

            if (settingsRoot == null)
            {
                settingsRoot = new XElement(USER_SETTINGS);
                configuration.Add(settingsRoot);
            }

            XElement namedConnectionsList = new XElement(NAMED_CONNECTIONS);
            // The new list keeps the order of the caller's list, skips sample names and is capped
            // at maxRetainedConnections. For example, with a limit of 3 and five names given, the
            // first three are kept.
            List<XElement> namedConnectionList = new List<XElement>();

            IEnumerable<XElement> namedConns = settingsRoot.Elements(NAMED_CONNECTIONS);

            if (namedConns.Count() == 0)
            {
                // First time, simple!
                foreach (string connection in namedConnections)
                {
                    if (!Properties.Settings.Default.namedConnectionsFromSamples.Contains(connection))
                    {
                        XElement namedConnectionNode = new XElement(NAMED_CONNECTION, connection);
                        var xServer = new XAttribute(SERVER, server);
                        namedConnectionNode.Add(xServer);
                        namedConnectionList.Add(namedConnectionNode);
                        // The list grows one entry past the limit and then the last entry is
                        // removed, so it ends at exactly the limit.
                        if (namedConnectionList.Count > Properties.Settings.Default.maxRetainedConnections)
                        {
                            namedConnectionList.RemoveAt(namedConnectionList.Count - 1);
                            break;
                        }
                    }
                }

                namedConnectionsList.Add(namedConnectionList);
            }
            else
            {
                // Need to process the list and delete duplicates and trim excess
                IEnumerable<XElement> allOtherServerConns = namedConns.Descendants(NAMED_CONNECTION)
                    .Where(node => !node.Attribute(SERVER).Value.Equals(server));

                foreach (string connection in namedConnections)
                {
                    if (!Properties.Settings.Default.namedConnectionsFromSamples.Contains(connection))
                    {
                        XElement namedConnectionNode = new XElement(NAMED_CONNECTION, connection);
                        var xServer = new XAttribute(SERVER, server);
                        namedConnectionNode.Add(xServer);
                        namedConnectionList.Add(namedConnectionNode);
                        if (namedConnectionList.Count > Properties.Settings.Default.maxRetainedConnections)
                        {
                            namedConnectionList.RemoveAt(namedConnectionList.Count - 1);
                            break;
                        }
                    }
                }

                namedConnectionsList.Add(namedConnectionList);

                // After removing the ones for the current server and stop trimming when we reach the limit
                if (allOtherServerConns.Count() > 0 &&
                    namedConnectionList.Count < Properties.Settings.Default.maxRetainedConnections)
                {
                    int available =
                        Properties.Settings.Default.maxRetainedConnections - namedConnectionList.Count;

                    if (available > 0)
                    {
                        if (available >= allOtherServerConns.Count())
                        {
                            namedConnectionsList.Add(allOtherServerConns);
                        }
                        else
                        {
                            namedConnectionsList.Add(allOtherServerConns.Take(available));
                        }
                    }
                }

                // Element removes only the first namedconnections element; any later ones stay,
                // and Descendants above has already merged them into the new list.
                settingsRoot.Element(NAMED_CONNECTIONS).Remove();
            }

            settingsRoot.Add(namedConnectionsList);
            configuration.Save(configPath);
        }

        /// <summary>
        /// Deletes the list of named connections for specified server from the config file. 
        /// </summary>
        /// <param name="server"></param>
        public void DeleteNamedConnectionsForServer(string server)
        {
            if (string.IsNullOrEmpty(server) || !ConfigExists())
            {
                return;
            }

            XDocument configuration = XDocument.Load(GetConfigPath());
            XElement xElement = configuration.Element(USER_SETTINGS);
            if (xElement == null)
            {
                return;
            }

            IEnumerable<XElement> namedConns = xElement.Elements(NAMED_CONNECTIONS);

            if (namedConns.Count() == 0)
            {
                return;
            }

            XElement namedConnections = new XElement(NAMED_CONNECTIONS);

            // The entries are rebuilt without those for the given server. Entries that have no
            // attributes at all are dropped too, and entries with attributes but no server
            // attribute are kept without one.
            foreach (XElement child in namedConns.Descendants(NAMED_CONNECTION))
            {
                XElement namedConn = new XElement(NAMED_CONNECTION, child.Value);
                if (child.HasAttributes)
                {
                    var xServer = child.Attribute(SERVER);
                    if (xServer != null)
                    {
                        if (string.Equals(xServer.Value, server))
                        {
                            continue;
                        }

                        var serverAttribute = new XAttribute(SERVER, xServer.Value);
                        namedConn.Add(serverAttribute);
                    }

                    namedConnections.Add(namedConn);
                }
            }

            // All namedconnections sections are removed, and an empty result is not written back,
            // so the section disappears when the last server is deleted.
            xElement.Elements(NAMED_CONNECTIONS).Remove();

            if (!namedConnections.IsEmpty)
            {
                xElement.Add(namedConnections);
            }

            configuration.Save(GetConfigPath());
        }

        #endregion

        #region Http Client Timeout 

        /// <summary>
        /// Retrieves the http client timeout for requests made to 
        /// the server.
        /// </summary>
        /// <returns>Value representing the timeout in seconds</returns>
        public int GetHttpClientTimeout()
        {
            if (!ConfigExists())
            {
                return Properties.Settings.Default.requestTimeout;
            }

            XElement xElement = XDocument.Load(GetConfigPath()).Element(USER_SETTINGS);
            // Like the other preference readers, this throws if the file lacks a userSettings
            // root, and writes the default back when the entry is missing.
            if (!xElement.Elements(HTTP_CLIENT_TIMEOUT).Any())
            {
                SaveHttpClientTimeout(Properties.Settings.Default.requestTimeout);
                return Properties.Settings.Default.requestTimeout;
            }

            // Convert.ToInt32 returns 0 for null and throws FormatException for text that is not a
            // number.
            return Convert.ToInt32(xElement.Element(HTTP_CLIENT_TIMEOUT)?.Value);
        }

        /// <summary>
        /// Saves the timeout for http client requests made to
        /// the server.
        /// </summary>
        /// <param name="timeout">Value representing the timeout in seconds</param>
        public void SaveHttpClientTimeout(int timeout)
        {
            XDocument configuration = ConfigExists() ? XDocument.Load(GetConfigPath())
                : new XDocument();

            XElement xConfigElement = configuration.Element(USER_SETTINGS);

            if (xConfigElement == null)
            {
                xConfigElement = new XElement(USER_SETTINGS);
                configuration.Add(xConfigElement);
            }

            if (!xConfigElement.Elements(HTTP_CLIENT_TIMEOUT).Any())
            {
                // The explanatory XML comment is added only when the element is first created, so
                // it appears once.
                var xComment = new XComment("Value represents request timeout in seconds");
                xConfigElement.Add(xComment);
                XElement timeoutElement = new XElement(HTTP_CLIENT_TIMEOUT, Convert.ToString(timeout));
                xConfigElement.Add(timeoutElement);
            }
            else
            {
                xConfigElement.Element(HTTP_CLIENT_TIMEOUT)?.SetValue(Convert.ToString(timeout));
            }

            configuration.Save(GetConfigPath());
        }

        #endregion
    }
}
