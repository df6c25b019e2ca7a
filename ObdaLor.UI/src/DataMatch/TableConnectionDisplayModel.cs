/*
 * Holds one row of the Data Match grid, describing a local table and the server table it was
 * matched to. Each settable property stores its value in a backing field and then raises
 * PropertyChanged with its own name, so bound views refresh. The connection matcher reads the
 * local type, path, schema and table names, and writes the server connection, table and path
 * together with TableExistsOnServer. IsNotNativeTableType computes its result from LocalTableType
 * on every read rather than storing it.
 */
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using ObdaLor.Common.Utils;
using ObdaLor.MiProInterOp;
using ObdaLor.UI.Utils;

namespace ObdaLor.UI.DataMatch
{
    /// <summary>
    /// Simple display model for the GridView in the Data Match section
    /// </summary>
    public class TableConnectionDisplayModel : INotifyPropertyChanged
    {

        /// <summary>
        /// These describe the client-side table; LocalTableType decides which of the other fields
        /// matter for matching.
        /// </summary>
        private string _localTableName;
        private string _localTableFullPath;
        private TableType _localTableType;

        /// <summary>
        /// These stay null until a match assigns them; the matcher sets all three together when a
        /// connection is found.
        /// </summary>
        private string _serverTablePath;
        private string _serverConnection;
        private string _serverTable;

        /// <summary>
        /// These are consulted for ODBC tables; the matcher skips a database match when the schema
        /// or table name is null or blank.
        /// </summary>
        private string _tableSchemaName;
        private string _tableDatabaseTableName;
        private string _tableDatabaseTypeName;

        /// <summary>
        /// Holds the table name inside a geopackage, which the matcher searches for within the
        /// matched .gpkg file.
        /// </summary>
        private string _tableGeopackageTableName;

        private bool _namedTableExistsOnServer;
        private string _namedTableRefName;
        /// <summary>
        /// Nullable, so it stays null until something assigns it; the matcher sets it to true or
        /// false after each attempt.
        /// </summary>
        private bool? _tableExistsOnServer;
        private bool _excluded;

        private bool _namedTableHasErrors;
        private bool _multipleNamedTablesExistOnServer;
        private bool _volatile;
        /// <summary>
        /// Starts true; within this class only the IsNotNativeTableType getter lowers it, and only
        /// for geopackage and ODBC types.
        /// </summary>
        private bool _readOnly = true;
        private bool _isNotNativeTableType;

        public string LocalTableName
        {
            get { return _localTableName; }
            set
            {
                _localTableName = value;
                OnPropertyChanged("LocalTableName");
            }
        }
        public string LocalTableFullPath
        {
            get { return _localTableFullPath; }
            set { _localTableFullPath = value; OnPropertyChanged("LocalTableFullPath"); }
        }

        public bool Volatile
        {
            get { return _volatile; }
            set { _volatile = value; OnPropertyChanged("Volatile"); }
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; OnPropertyChanged("ReadOnly"); }
        }

        /// <summary>
        /// Derived from the full path with no backing field, so it raises no change event of its
        /// own; for example "C:\data\roads.TAB" gives "roads", and a null path gives null.
        /// </summary>
        public string LocalTableTabName
        {
            get { return Path.GetFileNameWithoutExtension(_localTableFullPath); }
        }

        public string ServerTablePath
        {
            get { return _serverTablePath; }
            set { _serverTablePath = value; OnPropertyChanged("ServerTablePath"); }
        }

        public string ServerTable
        {
            get { return _serverTable; }
            set { _serverTable = value; OnPropertyChanged("ServerTable"); }
        }

        public string ServerConnection
        {
            get { return _serverConnection; }
            set { _serverConnection = value; OnPropertyChanged("ServerConnection"); }
        }

        public string TableSchemaName
        {
            get { return _tableSchemaName; }
            set { _tableSchemaName = value; OnPropertyChanged("TableSchemaName"); }
        }
        public string TableDatabaseTableName
        {
            get { return _tableDatabaseTableName; }
            set { _tableDatabaseTableName = value; OnPropertyChanged("TableDatabaseTableName"); }
        }
        public string TableDatabaseTypeName
        {
            get { return _tableDatabaseTypeName; }
            set { _tableDatabaseTypeName = value; OnPropertyChanged("TableDatabaseTypeName"); }
        }
        public string TableGeopackageTableName
        {
            get { return _tableGeopackageTableName; }
            set { _tableGeopackageTableName = value; OnPropertyChanged("TableGeopackageTableName"); }
        }

        public bool NamedTableExistsOnServer
        {
            get { return _namedTableExistsOnServer; }
            set { _namedTableExistsOnServer = value; OnPropertyChanged("NamedTableExistsOnServer"); }
        }

        public bool MultipleNamedTablesExistOnServer
        {
            get { return _multipleNamedTablesExistOnServer; }
            set { _multipleNamedTablesExistOnServer = value; OnPropertyChanged("MultipleNamedTablesExistOnServer");}
        }

        public bool NamedTableHasErrors
        {
            get { return _namedTableHasErrors; }
            set { _namedTableHasErrors = value; OnPropertyChanged("NamedTableHasErrors"); }
        }

        /// <summary>
        /// A null value here means the table has not yet been checked against the server.
        /// </summary>
        public bool? TableExistsOnServer
        {
            get { return _tableExistsOnServer; }
            set { _tableExistsOnServer = value; OnPropertyChanged("TableExistsOnServer"); }
        }

        public bool UserExcluded
        {
            get { return _excluded; }
            set { _excluded = value; OnPropertyChanged("UserExcluded"); }
        }

        public string NamedTableRefName
        {
            get { return _namedTableRefName; }
            set { _namedTableRefName = value; OnPropertyChanged("NamedTableRefName"); }
        }

        public TableType LocalTableType
        {
            get { return _localTableType; }
            set { _localTableType = value; OnPropertyChanged("LocalTableType"); }
        }

        /// <summary>
        /// The getter ignores any earlier value passed to the setter and recomputes from
        /// LocalTableType, so a set value lasts only until the next read.
        /// </summary>
        public bool IsNotNativeTableType
        {
            get
            {
                switch (LocalTableType)
                {
                    // Native and NativeX are the only types reported as native (false).
                    case TableType.Native:
                    case TableType.NativeX:
                        _isNotNativeTableType = false;
                        break;
                    case TableType.GeoPackage:
                    case TableType.ODBC_Linked:
                    case TableType.ODBC_Live:
                        _isNotNativeTableType = true;
                        // Reading this property for geopackage and database (ODBC) tables sets
                        // ReadOnly to false and raises its change event. Binding to this property
                        // therefore changes ReadOnly.
                        ReadOnly = false;
                        break;
                    // Any other type, such as Shape, counts as not native but leaves ReadOnly
                    // unchanged.
                    default:
                        _isNotNativeTableType = true;
                        break;
                }
                return _isNotNativeTableType;
            }
            set
            {
                _isNotNativeTableType = value;
                OnPropertyChanged("IsNotNativeTableType");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name when none is given; the setters
        /// above pass their names explicitly. With no subscribers, the null check means nothing is
        /// raised.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
