using System.Configuration;
using System.IO;
using System.Reflection;

namespace ObdaLor.Common.Config
{
    /// <summary>
    /// Reads the plug-in's own .config file beside its assembly, not the host application's
    /// configuration.
    /// </summary>
    public class ConfigHelper
    {

        /// <summary>
        /// Retrieve the value associated with an key from the plugin App.Config file.
        /// </summary>
        /// <param name="key">Key to search for</param>
        /// <returns>Value corresponding to the key</returns>
        public static string GetValueFromMappedConfig(string key)
        {
            ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
            string pluginWorkingDir = GetPluginWorkingDirectory();
            // The mapped file has the same configName as the user settings file, but lives in the
            // plug-in folder rather than the application data folder.
            fileMap.ExeConfigFilename = Path.Combine(pluginWorkingDir, Properties.Settings.Default.configName);
            Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(
                fileMap, ConfigurationUserLevel.None);

            // A missing key makes the indexer return null, and so the value is null.
            return configuration.AppSettings.Settings[key]?.Value;
        }

        /// <summary>
        /// Gets the current working directory that contains the dll files of plugin.
        /// </summary>
        /// <returns>Full path to the directory</returns>
        public static string GetPluginWorkingDirectory()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
    }
}
