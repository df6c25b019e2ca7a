/*
 * Declares the operations for locating, reading and saving the application's connection settings,
 * HTTP client timeout and zoom visibility preference.
 */
namespace ObdaLor.Common.Config
{
    public interface IApplicationConfig
    {
        bool ConfigExists();
        string GetConfigPath();
        ConnectionConfig GetConnectionConfig();
        void SaveConnectionConfig(ConnectionConfig connConfig, bool isConfigFromOldPlugin);
        int GetHttpClientTimeout();
        void SaveHttpClientTimeout(int timeout);
        bool IsUsingZoomVisibilityConstraint();
    }
}
