using System;
using System.Linq;


namespace ObdaLor.UI.Definitions
{
    /// <summary>
    /// Class to aid with working with Tables and Table Paths
    /// </summary>
    public class TablesHelper
    {
        /// <summary>
        /// Splits out a GeoPackage path that comes in form gpkg:\\\\relative\\path\\to\\geopackage.gpkg/tableName
        /// </summary>
        /// <param name="geoPackagePath">Path in gpkg:\\\\relative\\path\\to\\geopackage.gpkg/tableName form</param>
        /// <returns>String array of [0]=gpkg:\\\\relative\\path\\to\\geopackage.gpkg and [1]=tableName </returns>
        public static string[] ParseSelectedGeoPackagePath(string geoPackagePath)
        {
            if (!string.IsNullOrEmpty(geoPackagePath))
            {
                string[] path = new string[2];
                // The split happens at the last "/" so that a "/" inside the package path part
                // stays with the path. For example, "gpkg:\\\\dir\\a.gpkg/roads" gives
                // ["gpkg:\\\\dir\\a.gpkg", "roads"].
                int lastIndex = geoPackagePath.LastIndexOf("/", StringComparison.Ordinal);
                if (lastIndex == -1)
                {
                    throw new ArgumentException("Invalid Table from GeoPackage Selected: " + geoPackagePath);
                }

                path[0] = geoPackagePath.Substring(0, lastIndex);
                path[1] = geoPackagePath.Substring(lastIndex + 1);

                // Both parts must be non-empty. A leading "/" gives an empty path and a trailing
                // "/" gives an empty table name, and each of these throws.
                if (path.Any(string.IsNullOrEmpty))
                {
                    throw new ArgumentException("Invalid Table from GeoPackage Selected: " + geoPackagePath);
                }

                return path;
            }

            // Null and empty input also end up here, with the same exception as the malformed
            // cases.
            throw new ArgumentException("Invalid Table from GeoPackage Selected: " + geoPackagePath);
        }
    }
}
