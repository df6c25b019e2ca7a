/*
 * Reads metadata and underlying file names for MapInfo tables. GetTabFileMetadata evaluates
 * GetMetaData$ through MapBasicHelper, so Initialize must first set the shared host. The
 * Geopackage helpers call it with fixed metadata keys, while ExtractFileNameFromTab reads the .TAB
 * file straight from disk.
 */
#region using

using System;
using System.IO;
using System.Globalization;
using ObdaLor.Common.Utils;
using MapInfo.Types;

#endregion

namespace ObdaLor.MiProInterOp
{
    /// <summary>
    /// Class having mi pro file utilities.
    /// </summary>
    public class MiProFileUtilities
    {
        /// <summary>
        /// These are public and not readonly, so any caller can change them for every other user.
        /// </summary>
        public static string TabFileExtension = ".TAB";
        public static string ShpFileExtension = ".SHP";
        public static string GpkgFileExtension = ".gpkg";

        /// <summary>
        /// Initializes the specified map information application.
        /// </summary>
        /// <param name="mapInfoApplication">The MapInfo application.</param>
        /// <exception cref="System.ArgumentNullException">mapInfoApplication</exception>
        public static void Initialize(IMapInfoPro mapInfoApplication)
        {
            if (mapInfoApplication == null)
                throw new ArgumentNullException("mapInfoApplication");

            // The host is stored in MapBasicHelper's static field, which every Initialize in this
            // assembly writes to; the latest call wins.
            MapBasicHelper.Initialize(mapInfoApplication);
        }

        /// <summary>
        /// Gets the tab file metadata.
        /// </summary>
        /// <param name="tabFileName">Name of the tab file.</param>
        /// <param name="keyName">Name of the key.</param>
        /// <returns>System.String.</returns>
        public static string GetTabFileMetadata(string tabFileName, string keyName)
        {
            // Both arguments go in unquoted, so tabFileName must be a valid MapBasic table
            // reference and keyName must carry its own quotes. A failed evaluation comes back as
            // an empty string.
            var cmd = string.Format(CultureInfo.InvariantCulture, "GetMetaData$({0},{1})", tabFileName, keyName);
            return MapBasicHelper.EvalMapBasicCommand(cmd);
        }

        public static string ExtractFileNameFromTab(string localTabPath)
        {
            string fileName = string.Empty;
            // The file is opened read-only with FileShare.Read; a missing path throws out of this
            // method.
            using (StreamReader reader = new StreamReader(File.Open(localTabPath, FileMode.Open, FileAccess.Read, FileShare.Read)))
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    // The first line containing "File" anywhere (case-sensitive) decides the
                    // result, and Path.GetFileName keeps only the name part of the quoted value.
                    if (line != null && line.Contains("File"))
                    {
                        fileName = Path.GetFileName(StringUtilities.GetStringBetweenQuotes(line));
                        break;
                    }
                }
            }
            if (string.IsNullOrEmpty(fileName))
            {
                // Fallback example: "C:\maps\roads.TAB" with no such line gives "roads".
                fileName = Path.GetFileNameWithoutExtension(localTabPath);
            }
            return fileName;
        }

        public static string ExtractGpkgNameFromTab(string tableName)
        {
            // The key carries embedded double quotes because GetTabFileMetadata adds none.
            return MiProFileUtilities.GetTabFileMetadata(tableName, "\"\\Geopackage\\DatabasePath\"");            
        }

        public static string ExtractGpkgTableNameFromTab(string tableName)
        {
            return MiProFileUtilities.GetTabFileMetadata(tableName, "\"\\Geopackage\\TableName\"");
        }
    }   
}
