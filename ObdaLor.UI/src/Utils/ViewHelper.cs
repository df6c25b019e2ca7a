/*
 * Static helpers shared by the views: a check for sample connections, builders for bracketed match
 * strings, a chooser for the localized table-match progress text, and builders for AlertDetails.
 * The texts come from the statically imported resource strings and the default settings. The alert
 * builders cover missing tables, server errors and sample-connection notices. Every one of them
 * ends in CreateAlertDetails, which wraps a title, an array of text lines and a severity.
 */
using System.Collections.Generic;
using ObdaLor.Common;
using ObdaLor.Common.Utils;
using ObdaLor.Common.Utils.Logging;
using ObdaLor.UI.DataMatch;
using ObdaLor.UI.Models.Settings;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using static ObdaLor.Common.Properties.Settings;
using static ObdaLor.Common.Properties.Resources;

namespace ObdaLor.UI.Utils
{
    /// <summary>
    /// Helper class to handle logic duplication in all views of the UI.
    /// </summary>
    public class ViewHelper
    {
        //checks if a connection is associated with SampleWorkspaces
        public static bool IsConnectionFromSamples(string conn)
        {
            // A null or empty connection returns false without consulting the configured
            // collection of sample connection names.
            return !string.IsNullOrEmpty(conn) && Default.namedConnectionsFromSamples.Contains(conn);
        }

        /// <summary>
        /// Return a match string with brackets for a geopackage table.
        /// </summary>
        /// <param name="name">The name of the geopackage file.</param>
        /// <param name="subPath">The relative multiple layer or directory path.</param>
        /// <param name="gpkgTable">The geopackage table layer information.</param>
        /// <returns></returns>
        public static string BracketizeGeopackageMatch(string name, string subPath, string gpkgTable)
        {
            // Only the piece of name returned by GetLastPathItem for the server path separator
            // goes inside the brackets. The subPath follows as given, then a slash and the
            // geopackage table.
            return "[" + StringUtilities.GetLastPathItem(name, UserSettings.SpatialServerPathSeparator) + "]" + subPath + "/" + gpkgTable;
        }

        /// <summary>
        /// Return match string with brackets.
        /// </summary>
        /// <param name="name">The name of the file directory.</param>
        /// <param name="subPath">The relative file path.</param>
        /// <returns></returns>
        public static string BracketizeFileMatch(string name, string subPath)
        {
            // Same bracket prefix as the geopackage form, with the relative path appended directly
            // and no separator added.
            return "[" + StringUtilities.GetLastPathItem(name, UserSettings.SpatialServerPathSeparator) + "]" + subPath;
        }

        /// <summary>
        /// Return match string with brackets.
        /// </summary>
        /// <param name="name">The name of the DBMS connection.</param>
        /// <param name="owner">The table owner.</param>
        /// <param name="tablename">The table name.</param>
        /// <returns></returns>
        public static string BracketizeDbMatch(string name, string owner, string tablename)
        {
            // Owner and table are joined by a dot, so owner "dbo" and table "Roads" give a suffix
            // of "dbo.Roads".
            return "[" + StringUtilities.GetLastPathItem(name, UserSettings.SpatialServerPathSeparator) + "]" + owner + "."
                   + tablename;
        }

        // IsFileTable determines wheter the TableConnectionDisplayModel represents a file-based database
        public static bool IsFileTable(TableConnectionDisplayModel tableInfo)
        {
            // True when a local full path is present, or when the geopackage table name is empty.
            // Only a table with no local full path and a geopackage table name yields false.
            return !string.IsNullOrEmpty(tableInfo.LocalTableFullPath) || string.IsNullOrEmpty(tableInfo.TableGeopackageTableName);
        }

        /// <summary>
        /// The chosen format receives tableCount and totalTables as its first and second arguments.
        /// </summary>
        public static string GetMatchString(bool isDone, int tableCount, int totalTables, bool isOverwrite)
        {
            string matchStr;
            if (isDone)
            {
                matchStr = ExpressUI_TableMatchDoneString;
                // When finished, 3 of 5 tables without overwrite switches to the unsuccessful
                // text. The same counts with isOverwrite true keep the done text.
                if (tableCount != totalTables && !isOverwrite)
                {
                    matchStr = ExpressUI_TableMatchUnsuccessful;
                }
            }
            else
            {
                matchStr = ExpressUI_TableMatchString;
            }
            return string.Format(matchStr, tableCount, totalTables);
        }

        public static string IncludeExcludeCaption(bool isExcluded)
        {
            // The caption names the opposite action: an excluded table offers Include, and an
            // included one offers Exclude.
            return isExcluded ? Include : Exclude;
        }

        #region ErrorReporting
        public static AlertDetails CreateErrorDetails(TableConnectionDisplayModel tableInfo)
        {
            string tablename;
            string message;
            // Access and both ODBC types report the database table name with the database-specific
            // message.
            if (tableInfo.LocalTableType == MiProInterOp.TableType.Access || tableInfo.LocalTableType == MiProInterOp.TableType.ODBC_Linked || tableInfo.LocalTableType == MiProInterOp.TableType.ODBC_Live)
            {
                tablename = tableInfo.TableDatabaseTableName;
                message = TableNotFoundMessageDB;
            }
            else if (tableInfo.LocalTableType == MiProInterOp.TableType.GeoPackage)
            {
                tablename = tableInfo.TableGeopackageTableName;
                message = TableNotFoundMessage;
            }
            else
            {
                // Any other table type falls back to the TAB name with the generic not-found
                // message.
                tablename = tableInfo.LocalTableTabName;
                message =  TableNotFoundMessage;
            }
            return CreateAlertDetails(TableNotFound, ErrorSeverity.Error, string.Format(message, tablename));
        }


        public static AlertDetails CreateErrorDetails(CreateResourceResponse resourceResponse, string intendedType)
        {
            List<string> args = new List<string>();

            // A null response or null ErrorDetails both take the else branch, thanks to the
            // null-conditional access.
            if ( resourceResponse?.ErrorDetails != null)
            {
                args.Add( string.Format(ExpressUI_Resource_Error, intendedType, resourceResponse.ErrorDetails.ResourcePath));
                args.Add(string.Format(ExpressUI_Server_Response, resourceResponse.ErrorDetails.ResourceContent));
                args.Add(string.Format(ExpressUI_Consult_Log, LoggingUtilities.GetLogFileName()));
            }
            else
            {
                // Without details, the consult-log text is added unformatted, without the log file
                // name.
                args.Add(ExpressUI_Consult_Log);
            }


            // Going through the string-params overload gives the alert Error severity, and each
            // collected line becomes one argument.
            return CreateErrorDetails(ExpressUI_Server_Error_Occurred, args.ToArray());
        }

        public static AlertDetails CreateInfoDetails(TableConnectionDisplayModel tableInfo)
        {
            // Information severity, formatted with the table's TAB name and the last path item of
            // its server connection.
            return CreateAlertDetails( SampleNamedConnectionTitle, ErrorSeverity.Information, string.Format(SampleNamedConnectionInfo,
                tableInfo.LocalTableTabName, StringUtilities.GetLastPathItem(tableInfo.ServerConnection, UserSettings.SpatialServerPathSeparator)));
        }

        public static AlertDetails CreateErrorDetails(string title, params string[] args)
        {
            return CreateAlertDetails(title, ErrorSeverity.Error, args);
        }
        /// <summary>
        /// All the alert builders end here, so a change to how AlertDetails is built only needs
        /// making in this one place.
        /// </summary>
        private static AlertDetails CreateAlertDetails(string title, ErrorSeverity severity ,params string[] args)
        {
            return new AlertDetails(title, args, severity);
        }
        #endregion
    }
}
