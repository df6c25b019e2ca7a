#region using

using System;
using System.IO;
using System.Linq;
using ObdaLor.Common;
using ObdaLor.Common.Properties;
using ObdaLor.Common.Utils;
using MapInfo.Types;

#endregion

namespace ObdaLor.MiProInterOp
{
    /// <summary>
    /// Serves as a wrapper for the map basic functions about tables, and decides which tables the
    /// server can take.
    /// </summary>
    public static class MiProTableInterop
    {
        /// <summary>
        /// Initializes the specified map information application.
        /// </summary>
        /// <param name="mapInfoApplication">The map information application.</param>
        /// <exception cref="System.ArgumentNullException">mapInfoApplication</exception>
        public static void Initialize(IMapInfoPro mapInfoApplication)
        {
            if (mapInfoApplication == null)
                throw new ArgumentNullException("mapInfoApplication");

            MapBasicHelper.Initialize(mapInfoApplication);
        }

        /// <summary>
        /// Evaluates and returns the TableInfo. An empty alias or an attribute code outside 1 to
        /// TAB_INFO_MAX_DEFINES returns an empty string without calling the host.
        /// </summary>
        public static string TableInfo(string alias, int tableInfoAttribute)
        {
            if (string.IsNullOrEmpty(alias) || tableInfoAttribute <= 0 || tableInfoAttribute > MapBasicConstants.TAB_INFO_MAX_DEFINES)
                return string.Empty;

            return MapBasicHelper.EvalMapBasicCommand(string.Format("TableInfo({0}, {1})", alias, tableInfoAttribute));
        }

        /// <summary>
        /// Evaluates and returns the RasterTableInfo, with the same guards as TableInfo.
        /// </summary>
        public static string RasterTableInfo(string alias, int rasterTableInfoAttribute)
        {
            if (string.IsNullOrEmpty(alias) || rasterTableInfoAttribute <= 0 || rasterTableInfoAttribute > MapBasicConstants.RASTER_TAB_INFO_ALPHA)
                return string.Empty;

            return MapBasicHelper.EvalMapBasicCommand(string.Format("RasterTableInfo({0}, {1})", alias, rasterTableInfoAttribute));
        }

        /// <summary>
        /// Evaluates and returns the ServerConnectInfo. Connection numbers start at 1.
        /// </summary>
        public static string GetServerConnectInfo(int connectionNumber, int serverConnectInfoAttribute)
        {
            if (connectionNumber <= 0 || serverConnectInfoAttribute <= 0 || serverConnectInfoAttribute > MapBasicConstants.SRV_CONNECT_INFO_QUOTE_CHAR)
                return string.Empty;

            return MapBasicHelper.EvalMapBasicCommand(string.Format("ServerConnectInfo({0}, {1})", connectionNumber, serverConnectInfoAttribute));
        }

        /// <summary>
        /// Gets the kind of the table: first by its TAB_INFO_TYPE, then, for a base table, by its
        /// data format. A table the host does not answer for gives None.
        /// </summary>
        public static TableType GetTableType(string alias)
        {
            switch (TypesUtils.GetInt(TableInfo(alias, MapBasicConstants.TAB_INFO_TYPE)))
            {
                case MapBasicConstants.TAB_TYPE_BASE:
                    return TypesUtils.GetBoolean(TableInfo(alias, MapBasicConstants.TAB_INFO_SEAMLESS))
                        ? TableType.Seamless
                        : GetBaseTableType(TypesUtils.GetInt(TableInfo(alias, MapBasicConstants.TAB_INFO_DATA_FORMAT)));
                case MapBasicConstants.TAB_TYPE_RESULT:
                    return TableType.Query;
                case MapBasicConstants.TAB_TYPE_VIEW:
                    return TableType.View;
                case MapBasicConstants.TAB_TYPE_IMAGE:
                    return TypesUtils.GetInt(RasterTableInfo(alias, MapBasicConstants.RASTER_TAB_INFO_IMAGE_TYPE)) == MapBasicConstants.IMAGE_TYPE_GRID
                        ? TableType.Grid
                        : TableType.Raster;
                case MapBasicConstants.TAB_TYPE_LINKED:
                    return TableType.ODBC_Linked;
                case MapBasicConstants.TAB_TYPE_WMS:
                    return TableType.WMS;
                case MapBasicConstants.TAB_TYPE_WFS:
                    return TableType.WFS;
                case MapBasicConstants.TAB_TYPE_FME:
                    return TableType.FME;
                case MapBasicConstants.TAB_TYPE_TILESERVER:
                    return TableType.TileServer;
            }
            return TableType.None;
        }

        private static TableType GetBaseTableType(int dataFormat)
        {
            switch (dataFormat)
            {
                case MapBasicConstants.TAB_DATA_FORMAT_DBASE:
                    return TableType.dbf;
                case MapBasicConstants.TAB_DATA_FORMAT_LOTUS:
                    return TableType.WKS;
                case MapBasicConstants.TAB_DATA_FORMAT_ASCII:
                    return TableType.Ascii;
                case MapBasicConstants.TAB_DATA_FORMAT_EXCEL:
                    return TableType.XLS;
                case MapBasicConstants.TAB_DATA_FORMAT_NATIVE:
                    return TableType.Native;
                case MapBasicConstants.TAB_DATA_FORMAT_RASTER:
                    return TableType.Raster;
                case MapBasicConstants.TAB_DATA_FORMAT_DAO:
                    return TableType.Access;
                case MapBasicConstants.TAB_DATA_FORMAT_ODBC:
                    return TableType.ODBC_Live;
                case MapBasicConstants.TAB_DATA_FORMAT_NATIVEX:
                    return TableType.NativeX;
                case MapBasicConstants.TAB_DATA_FORMAT_GPKG:
                    return TableType.GeoPackage;
                case MapBasicConstants.TAB_DATA_FORMAT_SHAPE:
                    return TableType.Shape;
            }
            return TableType.None;
        }

        /// <summary>
        /// Access, ASCII, Excel, Lotus (WKS), FME, query, view, tile server, WMS and WFS tables are
        /// refused. Raster and grid tables are taken only when their image file is in one of the
        /// formats RasterFormat or GridFormat lists.
        /// </summary>
        public static bool TableIsSupported(string alias)
        {
            switch (GetTableType(alias))
            {
                case TableType.Access:
                case TableType.Ascii:
                case TableType.XLS:
                case TableType.WKS:
                case TableType.FME:
                case TableType.Query:
                case TableType.View:
                case TableType.TileServer:
                case TableType.WMS:
                case TableType.WFS:
                    return false;
                case TableType.Raster:
                    return IsListedImageFormat(typeof(RasterFormat), alias);
                case TableType.Grid:
                    return IsListedImageFormat(typeof(GridFormat), alias);
            }
            return true;
        }

        /// <summary>
        /// The image file's extension names the format; TIF and JP2 are read as TIFF and JPEG_2000.
        /// </summary>
        private static bool IsListedImageFormat(Type formatType, string alias)
        {
            var extension = Path.GetExtension(RasterTableInfo(alias, MapBasicConstants.RASTER_TAB_INFO_IMAGE_NAME)).TrimStart('.').ToUpperInvariant();
            extension = extension == "TIF" ? "TIFF" : extension == "JP2" ? "JPEG_2000" : extension;
            return Enum.GetNames(formatType).Except(new[] { "Other", "None" }).Contains(extension);
        }

        /// <summary>
        /// Gives the title, message (naming the table) and suggestion shown for a refused table of
        /// the given kind; a kind that is not refused gives empty texts.
        /// </summary>
        public static void GetReasonTableIsNotSupported(TableType type, string tableName, string alias, out string title, out string message, out string suggestion, out ErrorSeverity severity)
        {
            string[] texts;
            switch (type)
            {
                case TableType.Access:
                    texts = new[] { Resources.Unsupported_Layer_Access_Format_Title, Resources.Unsupported_Layer_Access_Format, Resources.Unsupported_Layer_Access_Format_Suggestion };
                    break;
                case TableType.Ascii:
                    texts = new[] { Resources.Unsupported_Layer_ASCII_Format_Title, Resources.Unsupported_Layer_ASCII_Format, Resources.Unsupported_Layer_ASCII_Format_Suggestion };
                    break;
                case TableType.XLS:
                    texts = new[] { Resources.Unsupported_Layer_Excel_Format_Title, Resources.Unsupported_Layer_Excel_Format, Resources.Unsupported_Layer_Excel_Format_Suggestion };
                    break;
                case TableType.WKS:
                    texts = new[] { Resources.Unsupported_Layer_LotusNote_Format_Title, Resources.Unsupported_Layer_LotusNote_Format, Resources.Unsupported_Layer_LotusNote_Format_Suggestion };
                    break;
                case TableType.FME:
                    texts = new[] { Resources.Unsupported_Layer_FME_Format_Title, Resources.Unsupported_Layer_FME_Format, Resources.Unsupported_Layer_FME_Format_Suggestion };
                    break;
                case TableType.Raster:
                    texts = new[] { Resources.Unsupported_Layer_Raster_Format_Title, Resources.Unsupported_Layer_Raster_Format, Resources.Unsupported_Layer_Raster_Format_Suggestion };
                    break;
                case TableType.Grid:
                    texts = new[] { Resources.Unsupported_Layer_Grid_Format_Title, Resources.Unsupported_Layer_Grid_Format, Resources.Unsupported_Layer_Grid_Format_Suggestion };
                    break;
                case TableType.Query:
                case TableType.View:
                    texts = new[] { Resources.Unsupported_QueryView_Layer_Title, Resources.Unsupported_QueryView_Layer, Resources.Unsupported_QueryView_Layer_Suggestion };
                    break;
                case TableType.TileServer:
                    texts = new[] { Resources.Unsupported_TileServer_Layer_Title, Resources.Unsupported_TileServer_Layer, Resources.Unsupported_TileServer_Layer_Suggestion };
                    break;
                case TableType.WMS:
                    texts = new[] { Resources.Unsupported_WMS_Layer_Title, Resources.Unsupported_WMS_Layer, Resources.Unsupported_WMS_Layer_Suggestion };
                    break;
                case TableType.WFS:
                    texts = new[] { Resources.Unsupported_WFS_Layer_Title, Resources.Unsupported_WFS_Layer, Resources.Unsupported_WFS_Layer_Suggestion };
                    break;
                default:
                    texts = new[] { string.Empty, string.Empty, string.Empty };
                    break;
            }
            title = texts[0];
            message = string.Format(texts[1], tableName);
            suggestion = texts[2];
            // The layer is left out of the upload, but the rest of the map still goes.
            severity = ErrorSeverity.Warning;
        }

        public static string GetTableInfoTabName(string alias)
        {
            return TableInfo(alias, MapBasicConstants.TAB_INFO_NAME);
        }

        public static string GetTableInfoTabFile(string alias)
        {
            return TableInfo(alias, MapBasicConstants.TAB_INFO_TABFILE);
        }

        public static int GetTableInfoNumber(string alias)
        {
            return TypesUtils.GetInt(TableInfo(alias, MapBasicConstants.TAB_INFO_NUM));
        }

        public static int GetTableInfoType(string alias)
        {
            return TypesUtils.GetInt(TableInfo(alias, MapBasicConstants.TAB_INFO_TYPE));
        }

        public static int GetTableInfoNumberOfColumns(string alias)
        {
            return TypesUtils.GetInt(TableInfo(alias, MapBasicConstants.TAB_INFO_NCOLS));
        }

        /// <summary>
        /// The name of the first schema of a database table.
        /// </summary>
        public static string GetSchemaName(string alias)
        {
            return string.IsNullOrEmpty(alias) ? string.Empty :
                MapBasicHelper.EvalMapBasicCommand(string.Format("TableSchemaInfo({0}, 1, {1})", alias, MapBasicConstants.TABLE_SCHEMA_INFO_NAME));
        }

        /// <summary>
        /// The number of the first server connection of a database table, or 0.
        /// </summary>
        public static int GetTableConnectionNumber(string alias)
        {
            return string.IsNullOrEmpty(alias) ? 0 :
                TypesUtils.GetInt(MapBasicHelper.EvalMapBasicCommand(string.Format("TableConnectionInfo({0}, 1, {1})", alias, MapBasicConstants.TABLE_CONNECTION_INFO_NUMBER)));
        }

        /// <summary>
        /// The database table's name: the host names a database table's TAB file after it.
        /// </summary>
        public static string GetDbTableName(string alias)
        {
            return Path.GetFileNameWithoutExtension(GetTableInfoTabFile(alias));
        }

        /// <summary>
        /// TableInfo codes with no MapBasic TAB_INFO name of their own.
        /// </summary>
        public enum TableInfoCode
        {
            /// <summary>
            /// Asked of the cosmetic layer's table: true once objects were drawn on it.
            /// </summary>
            TABLE_INFO_COSMETIC = MapBasicConstants.TAB_INFO_EDITED,
            TABLE_INFO_FILE = MapBasicConstants.TAB_INFO_TABFILE
        }
    }
}
