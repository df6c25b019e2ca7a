using System;
using System.Diagnostics;
using System.IO;
using ObdaLor.Common.Config;
using ObdaLor.Common.Utils.Logging;

namespace ObdaLor.Common.Utils
{
    public static class PluginUtilities
    {
        /// <summary>
        /// The user's application data folder, under which the config and the log are kept.
        /// </summary>
        public static string GetAppDataFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        }

        /// <summary>
        /// The add-in's icon file, beside its assembly.
        /// </summary>
        public static string GetPluginIcon()
        {
            return Path.Combine(ConfigHelper.GetPluginWorkingDirectory(), "ObdaLor.png");
        }

        public static Uri PathToUri(string path)
        {
            return new Uri(path, UriKind.Absolute);
        }

        public static void LaunchHelp() => Process.Start(Path.Combine(ConfigHelper.GetPluginWorkingDirectory(), "Help.txt"));

        public static void LaunchCopyright() => Process.Start(Path.Combine(ConfigHelper.GetPluginWorkingDirectory(), "ThirdPartyNotices.txt"));

        public static void LaunchLog() => Process.Start(LoggingUtilities.GetLogFileName());
    }
}
