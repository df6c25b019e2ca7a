/*
 * Holds the fixed texts of log messages as constants keyed by a message number, so each log line
 * can be traced to one code. Texts ending in ": " expect the logged value appended directly after
 * them.
 */
namespace ObdaLor.Common.Utils.Logging
{
    /// <summary>
    /// Log message texts; callers append the value they log.
    /// </summary>
    public static class LoggingStrings
    {
        public const string L1001 = "Add-in initialized.";
        public const string L1002 = "Populating group layers.";
        public const string L1003 = "Populating layers and tables.";
        public const string L1004 = "Creating mapper for window: ";
        public const string L1030 = "Request URL: ";
        public const string L1031 = "Request body: ";
        public const string L1032 = "Error response: ";
        public const string L1074 = "Cannot convert CoordSys to PRJ: ";
        /// <summary>
        /// L1077 to L1081 belong to the checks of a database table's schema and table name.
        /// </summary>
        public const string L1077 = "A database table needs both a schema and a table name.";
        public const string L1078 = "The schema name is empty.";
        public const string L1079 = "Schema: ";
        public const string L1080 = "The table name is empty.";
        public const string L1081 = "Table: ";
    }
}
