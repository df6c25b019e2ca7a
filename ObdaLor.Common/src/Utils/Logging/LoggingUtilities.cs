using System.IO;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using ObdaLor.Common.Properties;

namespace ObdaLor.Common.Utils.Logging
{
    public static class LoggingUtilities
    {
        /// <summary>
        /// The log file, beside the config file in the application data folder.
        /// </summary>
        public static string GetLogFileName()
        {
            return Path.Combine(PluginUtilities.GetAppDataFolder(), Settings.Default.configPath, "ObdaLor.log");
        }

        /// <summary>
        /// Sends the add-in's log to its log file, once.
        /// </summary>
        public static void ConfigureLog()
        {
            var repository = LogManager.GetRepository(typeof(LoggingUtilities).Assembly);
            if (repository.Configured)
                return;
            var layout = new PatternLayout("%date %-5level %logger - %message%newline");
            var appender = new FileAppender { File = GetLogFileName(), AppendToFile = true, Layout = layout };
            appender.ActivateOptions();
            BasicConfigurator.Configure(repository, appender);
        }
    }
}
