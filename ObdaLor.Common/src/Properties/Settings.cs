/*
 * Exposes the add-in's application-scoped settings as read-only typed properties on one shared
 * instance. Each property reads the ApplicationSettingsBase indexer under its own name through
 * nameof, so renaming a property also renames the setting key it looks up in the config. When the
 * config holds no value, the settings infrastructure converts the DefaultSettingValue text to the
 * property's type.
 */
using System.Collections.Specialized;
using System.Configuration;

namespace ObdaLor.Common.Properties
{
    /// <summary>
    /// The add-in's settings with their defaults. Public, since the other add-in assemblies read it.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized returns the instance typed as SettingsBase, so it has to be cast back, and
        /// every reader shares this one object.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// A folder name under the application data folder; LoggingUtilities puts the log file in
        /// this folder as well.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("ObdaLor")]
        public string configPath => (string)this[nameof(configPath)];

        [ApplicationScopedSetting, DefaultSettingValue("ObdaLor.config.xml")]
        public string configName => (string)this[nameof(configName)];

        [ApplicationScopedSetting, DefaultSettingValue("ObdaLorUploader")]
        public string oldConfigPath => (string)this[nameof(oldConfigPath)];

        [ApplicationScopedSetting, DefaultSettingValue("ObdaLorUploader.config.xml")]
        public string oldConfigName => (string)this[nameof(oldConfigName)];

        /// <summary>
        /// These five values are strings even where they read as flags or a width, such as "True"
        /// or "400", so callers have to parse them.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("Docked")]
        public string State => (string)this[nameof(State)];

        [ApplicationScopedSetting, DefaultSettingValue("Right")]
        public string SideIn => (string)this[nameof(SideIn)];

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public string CanFloat => (string)this[nameof(CanFloat)];

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public string CanAutoHide => (string)this[nameof(CanAutoHide)];

        [ApplicationScopedSetting, DefaultSettingValue("400")]
        public string DesiredWidthInDockedMode => (string)this[nameof(DesiredWidthInDockedMode)];

        /// <summary>
        /// Unlike the settings above, UseScale and UseFriendlyName are typed bool, so their default
        /// text is converted before it is returned.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool UseScale => (bool)this[nameof(UseScale)];

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool UseFriendlyName => (bool)this[nameof(UseFriendlyName)];

        [ApplicationScopedSetting, DefaultSettingValue("http://localhost:8080")]
        public string defaultServerName => (string)this[nameof(defaultServerName)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string username => (string)this[nameof(username)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string password => (string)this[nameof(password)];

        [ApplicationScopedSetting, DefaultSettingValue("5")]
        public int maxRetainedServers => (int)this[nameof(maxRetainedServers)];

        [ApplicationScopedSetting, DefaultSettingValue("10")]
        public int maxRetainedConnections => (int)this[nameof(maxRetainedConnections)];

        /// <summary>
        /// The default is an XML-serialized StringCollection that holds a single repository path.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue(
            "<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><string>/Samples/NamedConnections/WorldConnection</string></ArrayOfString>")]
        public StringCollection namedConnectionsFromSamples => (StringCollection)this[nameof(namedConnectionsFromSamples)];

        [ApplicationScopedSetting, DefaultSettingValue("150")]
        public int requestTimeout => (int)this[nameof(requestTimeout)];
    }
}
