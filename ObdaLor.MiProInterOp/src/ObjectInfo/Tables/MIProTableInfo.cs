/*
 * Reads a table's settings through MiProTableInterop, keyed on the alias given to the constructor,
 * and keeps them in public settable properties. The alias constructor stores the alias and then
 * runs Populate. Populate reads the table type first and uses it to decide whether the ODBC or
 * GeoPackage extras are fetched. PopulateExtra reads a longer list of settings with the same
 * stored alias, converting text results with TypesUtils into numbers and flags.
 */
using System;
using ObdaLor.Common.Utils;

namespace ObdaLor.MiProInterOp.ObjectInfo.Tables
{
    /// <summary>
    /// Snapshot of a table's settings read when it is built; later changes to the table are not
    /// reflected.
    /// </summary>
    public class MIProTableInfo : ICloneable
    {
        /// <summary>
        /// Set only by the alias constructor and null after the parameterless one; it is the key
        /// for every read, separate from TABLE_ALIAS.
        /// </summary>
        private readonly string _alias;

        /// <summary>
        /// Shallow copy; every property is a string, number, bool or enum, so the copy shares no
        /// mutable state.
        /// </summary>
        public object Clone()
        {
            // The copy also carries the private readonly alias, so both objects are keyed on the
            // same table.
            return MemberwiseClone();
        }

        /// <summary>
        /// Leaves all properties at their defaults, with no alias and nothing read from the table.
        /// </summary>
        public MIProTableInfo()
        {
            
        }

        /// <summary>
        /// The alias has to be stored before Populate, because every lookup there is keyed on it.
        /// </summary>
        public MIProTableInfo(string alias)
        {
            _alias = alias;
            // TABLE_ALIAS is an independent settable property, so setting it later changes what
            // callers see but not the alias used for reads.
            TABLE_ALIAS = _alias;
            // Runs inside the constructor, so a subclass override of the virtual properties has
            // its setter called before the subclass constructor body.
            Populate();
        }

        /// <summary>
        /// Reads only the core settings. The ODBC and GeoPackage fields are set only for those
        /// table types and stay null for others.
        /// </summary>
        private void Populate()
        {
            // Read first because both branches below test it, and they read it back through the
            // getter, so an overriding getter decides which extras are fetched.
            TABLE_TYPE = MiProTableInterop.GetTableType(_alias);
            TAB_INFO_NAME = MiProTableInterop.GetTableInfoTabName(_alias);
            // Name and tab file are kept as the interop returns them, with no rewriting.
            TAB_INFO_TABFILE = MiProTableInterop.GetTableInfoTabFile(_alias);
            // The coordinate system clause is rewritten by InteropHelper before it is stored, not
            // kept as returned.
            TAB_INFO_COORDSYS_CLAUSE = InteropHelper.GetCoordsysWithCodeSpaceName(
                MiProTableInterop.TableInfo(_alias, (int) TableInfoType.TAB_INFO_COORDSYS_CLAUSE));
            // Unlike the coordinate system clause, the charset is stored unchanged.
            TAB_INFO_CHARSET = MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_CHARSET);
            // Linked and live ODBC tables take the same path.
            if (TABLE_TYPE == TableType.ODBC_Linked ||
                TABLE_TYPE == TableType.ODBC_Live)
            {
                TAB_INFO_SCHEMA_NAME = MiProTableInterop.GetSchemaName(_alias);
                TAB_INFO_DATABASE_TABLE_NAME = MiProTableInterop.GetDbTableName(_alias);
                // The database type comes from the server connection, so the table's connection
                // number is looked up first.
                var connectNumber = MiProTableInterop.GetTableConnectionNumber(_alias);
                // The server type is stored as the string the connection query returns, one lookup
                // per table.
                TAB_INFO_DATABASE_TYPE_NAME =
                    MiProTableInterop.GetServerConnectInfo(connectNumber,
                        (int)ServerConnectionInfoType.SERVER_INFO_TYPE);
            }

            // A separate check rather than an else; with a plain auto-property getter one type
            // value can't match both branches, so at most one set of extras is filled.
            if (TABLE_TYPE == TableType.GeoPackage)
            {
                // The name comes from a file utility given the alias, not from a TableInfo query.
                TAB_INFO_GEOPACKAGE_TABLE_NAME = MiProFileUtilities.ExtractGpkgTableNameFromTab(_alias);
            }
        }

        /// <summary>
        /// Reads the full settings list, but no shown code calls it, so the constructor leaves
        /// these properties at their defaults.
        /// </summary>
        private void PopulateExtra()
        {
            // These three use dedicated interop getters; the rest of the method goes through
            // TableInfo with a TableInfoType code.
            TAB_INFO_NUM = MiProTableInterop.GetTableInfoNumber(_alias);
            TAB_INFO_TYPE = MiProTableInterop.GetTableInfoType(_alias);
            TAB_INFO_NCOLS = MiProTableInterop.GetTableInfoNumberOfColumns(_alias); ;
            // TableInfo results are strings; flags go through GetBoolean, counts through GetInt
            // and coordinates through GetDouble.
            TAB_INFO_MAPPABLE = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_MAPPABLE));
            TAB_INFO_READONLY = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_READONLY));
            TAB_INFO_TEMP = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_TEMP));
            // The row count is parsed from text like the other numbers.
            TAB_INFO_NROWS = TypesUtils.GetInt(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_NROWS));
            TAB_INFO_EDITED = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_EDITED));
            TAB_INFO_FASTEDIT = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_FASTEDIT));
            TAB_INFO_UNDO = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_UNDO));
            // Kept as a string, since it names a table rather than holding a flag.
            TAB_INFO_MAPPABLE_TABLE = MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_MAPPABLE_TABLE);
            TAB_INFO_USERMAP = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_USERMAP));
            TAB_INFO_USERBROWSE = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_USERBROWSE));
            TAB_INFO_USERCLOSE = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_USERCLOSE));
            TAB_INFO_USEREDITABLE = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_USEREDITABLE));
            TAB_INFO_USERREMOVEMAP = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_USERREMOVEMAP));
            TAB_INFO_USERDISPLAYMAP = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_USERDISPLAYMAP)); ;
            // The table's extent, as four separate doubles.
            TAB_INFO_MINX = TypesUtils.GetDouble(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_MINX));
            TAB_INFO_MINY = TypesUtils.GetDouble(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_MINY));
            TAB_INFO_MAXX = TypesUtils.GetDouble(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_MAXX));
            TAB_INFO_MAXY = TypesUtils.GetDouble(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_MAXY));
            TAB_INFO_SEAMLESS = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_SEAMLESS));
            // The coordinate system's own bounds, read separately from the table extent above.
            TAB_INFO_COORDSYS_MINX = TypesUtils.GetDouble(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_COORDSYS_MINX));
            TAB_INFO_COORDSYS_MINY = TypesUtils.GetDouble(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_COORDSYS_MINY));
            TAB_INFO_COORDSYS_MAXX = TypesUtils.GetDouble(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_COORDSYS_MAXX));
            TAB_INFO_COORDSYS_MAXY = TypesUtils.GetDouble(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_COORDSYS_MAXY));
            // Repeats the coordinate system and charset reads from Populate, so this method also
            // works on its own.
            TAB_INFO_COORDSYS_CLAUSE = InteropHelper.GetCoordsysWithCodeSpaceName(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_COORDSYS_CLAUSE));
            // The coordinate system name is stored raw, not passed through InteropHelper.
            TAB_INFO_COORDSYS_NAME = MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_COORDSYS_NAME);
            TAB_INFO_NREFS = TypesUtils.GetInt(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_NREFS));
            TAB_INFO_SUPPORT_MZ = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_SUPPORT_MZ)); ;
            TAB_INFO_Z_UNIT_SET = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_Z_UNIT_SET));
            TAB_INFO_Z_UNIT = MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_Z_UNIT);
            TAB_INFO_BROWSER_LIST = MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_BROWSER_LIST);
            TAB_INFO_THEME_METADATA = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_THEME_METADATA));
            // Stored as returned, so its form can differ from the rewritten
            // TAB_INFO_COORDSYS_CLAUSE.
            TAB_INFO_COORDSYS_CLAUSE_WITHOUT_BOUNDS = MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_COORDSYS_CLAUSE_WITHOUT_BOUNDS);
            TAB_INFO_DESCRIPTION = MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_DESCRIPTION);
            // Table and parent ids stay strings; no parsing is applied.
            TAB_INFO_TABLEID = MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_TABLEID);
            TAB_INFO_PARENTTABLEID = MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_PARENTTABLEID); ;
            TAB_INFO_ISMANAGED = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_ISMANAGED));
            TAB_INFO_ADSK_TEXTOBJECT = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_ADSK_TEXTOBJECT));
            TAB_INFO_OVERRIDE_COORDINATE_ORDER = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_OVERRIDE_COORDINATE_ORDER));
            TAB_INFO_PERSIST = TypesUtils.GetBoolean(MiProTableInterop.TableInfo(_alias, (int)TableInfoType.TAB_INFO_PERSIST));
            // Overwrites the value Populate stored with a fresh read of the same setting.
            TAB_INFO_CHARSET = MiProTableInterop.TableInfo(_alias, (int) TableInfoType.TAB_INFO_CHARSET);
        }

        /// <summary>
        /// Not virtual, unlike TABLE_TYPE.
        /// </summary>
        public string TABLE_ALIAS { get; set; }
        /// <summary>
        /// Virtual, along with the coordinate system clause and charset, so a subclass can supply
        /// these values.
        /// </summary>
        public virtual TableType TABLE_TYPE { get; set; }
        public string TAB_INFO_NAME { get; set; }
        /// <summary>
        /// Stays 0 unless PopulateExtra runs or a caller sets it; the same holds for the other
        /// numbers and flags filled only there.
        /// </summary>
        public int TAB_INFO_NUM { get; set; }
        public int TAB_INFO_TYPE { get; set; }
        public int TAB_INFO_NCOLS { get; set; }
        public bool TAB_INFO_MAPPABLE { get; set; }
        public bool TAB_INFO_READONLY { get; set; }
        public bool TAB_INFO_TEMP { get; set; }
        /// <summary>
        /// Stays 0 unless PopulateExtra fills it or a caller sets it.
        /// </summary>
        public int TAB_INFO_NROWS { get; set; }
        public bool TAB_INFO_EDITED { get; set; }
        public bool TAB_INFO_FASTEDIT { get; set; }
        public bool TAB_INFO_UNDO { get; set; }
        public string TAB_INFO_MAPPABLE_TABLE { get; set; }
        public bool TAB_INFO_USERMAP { get; set; }
        public bool TAB_INFO_USERBROWSE { get; set; }
        public bool TAB_INFO_USERCLOSE { get; set; }
        public bool TAB_INFO_USEREDITABLE { get; set; }
        public bool TAB_INFO_USERREMOVEMAP { get; set; }
        public bool TAB_INFO_USERDISPLAYMAP { get; set; }
        /// <summary>
        /// Filled by Populate on every alias construction.
        /// </summary>
        public string TAB_INFO_TABFILE { get; set; }
        public double TAB_INFO_MINX { get; set; }
        public double TAB_INFO_MINY { get; set; }
        public double TAB_INFO_MAXX { get; set; }
        public double TAB_INFO_MAXY { get; set; }
        /// <summary>
        /// Set only by PopulateExtra, like the bounds that follow it.
        /// </summary>
        public bool TAB_INFO_SEAMLESS { get; set; }
        public double TAB_INFO_COORDSYS_MINX { get; set; }
        public double TAB_INFO_COORDSYS_MINY { get; set; }
        public double TAB_INFO_COORDSYS_MAXX { get; set; }
        public double TAB_INFO_COORDSYS_MAXY { get; set; }
        /// <summary>
        /// Populate stores the clause after InteropHelper has rewritten it; a subclass may override
        /// how it is kept.
        /// </summary>
        public virtual string TAB_INFO_COORDSYS_CLAUSE { get; set; }
        public string TAB_INFO_COORDSYS_NAME { get; set; }
        public int TAB_INFO_NREFS { get; set; }
        public bool TAB_INFO_SUPPORT_MZ { get; set; }
        public bool TAB_INFO_Z_UNIT_SET { get; set; }
        public string TAB_INFO_Z_UNIT { get; set; }
        public string TAB_INFO_BROWSER_LIST { get; set; }
        public bool TAB_INFO_THEME_METADATA { get; set; }
        /// <summary>
        /// Unlike TAB_INFO_COORDSYS_CLAUSE, holds the raw interop text.
        /// </summary>
        public string TAB_INFO_COORDSYS_CLAUSE_WITHOUT_BOUNDS { get; set; }
        public string TAB_INFO_DESCRIPTION { get; set; }
        public string TAB_INFO_TABLEID { get; set; }
        public string TAB_INFO_PARENTTABLEID { get; set; }
        public bool TAB_INFO_ISMANAGED { get; set; }
        public bool TAB_INFO_ADSK_TEXTOBJECT { get; set; }
        public bool TAB_INFO_OVERRIDE_COORDINATE_ORDER { get; set; }
        public bool TAB_INFO_PERSIST { get; set; }
        /// <summary>
        /// Written twice when both Populate and PopulateExtra run; the later read wins.
        /// </summary>
        public virtual string TAB_INFO_CHARSET { get; set; }
        /// <summary>
        /// Filled together with the database table name from the stored alias.
        /// </summary>
        public string TAB_INFO_SCHEMA_NAME { get; set; }
        public string TAB_INFO_DATABASE_TABLE_NAME { get; set; }
        /// <summary>
        /// Comes from the connection's server info, not from the table's own settings.
        /// </summary>
        public string TAB_INFO_DATABASE_TYPE_NAME { get; set; }
        /// <summary>
        /// Taken from the alias by MiProFileUtilities rather than from TableInfo.
        /// </summary>
        public string TAB_INFO_GEOPACKAGE_TABLE_NAME { get; set; }
    }
}
