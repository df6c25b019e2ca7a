/*
 * Gives typed names to the MapBasic TableInfo and ServerConnectInfo attribute codes, so that
 * callers reading a table's or a connection's settings pass an enum member instead of a bare
 * number. Each member is set explicitly to the MapBasic constant of the same name. A cast to int
 * therefore yields exactly the code the host expects. Adding, removing or reordering members never
 * shifts the values of the others. The enums hold no logic: what each attribute returns, and in
 * what type, is decided by the host when the code is queried.
 */
namespace ObdaLor.MiProInterOp
{
    /// <summary>
    /// TableInfo attribute codes read for a table's settings; each is the MapBasic TAB_INFO code of
    /// the same name.
    /// </summary>
    public enum TableInfoType
    {
        /// <summary>
        /// Names keep MapBasic's upper-case form rather than C# casing, so each member can be found
        /// under its constant's name; renaming one breaks any code that turns members to or from
        /// text by name.
        /// </summary>
        TAB_INFO_MAPPABLE = MapBasicConstants.TAB_INFO_MAPPABLE,
        TAB_INFO_READONLY = MapBasicConstants.TAB_INFO_READONLY,
        TAB_INFO_TEMP = MapBasicConstants.TAB_INFO_TEMP,
        TAB_INFO_NROWS = MapBasicConstants.TAB_INFO_NROWS,
        TAB_INFO_EDITED = MapBasicConstants.TAB_INFO_EDITED,
        TAB_INFO_FASTEDIT = MapBasicConstants.TAB_INFO_FASTEDIT,
        TAB_INFO_UNDO = MapBasicConstants.TAB_INFO_UNDO,
        TAB_INFO_MAPPABLE_TABLE = MapBasicConstants.TAB_INFO_MAPPABLE_TABLE,
        TAB_INFO_USERMAP = MapBasicConstants.TAB_INFO_USERMAP,
        TAB_INFO_USERBROWSE = MapBasicConstants.TAB_INFO_USERBROWSE,
        TAB_INFO_USERCLOSE = MapBasicConstants.TAB_INFO_USERCLOSE,
        TAB_INFO_USEREDITABLE = MapBasicConstants.TAB_INFO_USEREDITABLE,
        TAB_INFO_USERREMOVEMAP = MapBasicConstants.TAB_INFO_USERREMOVEMAP,
        TAB_INFO_USERDISPLAYMAP = MapBasicConstants.TAB_INFO_USERDISPLAYMAP,
        /// <summary>
        /// MINX to MAXY ask for the bounds of the table's objects, while the COORDSYS_ members
        /// below ask for the bounds of its coordinate system; they are separate codes and not
        /// interchangeable.
        /// </summary>
        TAB_INFO_MINX = MapBasicConstants.TAB_INFO_MINX,
        TAB_INFO_MINY = MapBasicConstants.TAB_INFO_MINY,
        TAB_INFO_MAXX = MapBasicConstants.TAB_INFO_MAXX,
        TAB_INFO_MAXY = MapBasicConstants.TAB_INFO_MAXY,
        TAB_INFO_SEAMLESS = MapBasicConstants.TAB_INFO_SEAMLESS,
        TAB_INFO_COORDSYS_MINX = MapBasicConstants.TAB_INFO_COORDSYS_MINX,
        TAB_INFO_COORDSYS_MINY = MapBasicConstants.TAB_INFO_COORDSYS_MINY,
        TAB_INFO_COORDSYS_MAXX = MapBasicConstants.TAB_INFO_COORDSYS_MAXX,
        TAB_INFO_COORDSYS_MAXY = MapBasicConstants.TAB_INFO_COORDSYS_MAXY,
        TAB_INFO_COORDSYS_CLAUSE = MapBasicConstants.TAB_INFO_COORDSYS_CLAUSE,
        TAB_INFO_COORDSYS_NAME = MapBasicConstants.TAB_INFO_COORDSYS_NAME,
        TAB_INFO_NREFS = MapBasicConstants.TAB_INFO_NREFS,
        TAB_INFO_SUPPORT_MZ = MapBasicConstants.TAB_INFO_SUPPORT_MZ,
        TAB_INFO_Z_UNIT_SET = MapBasicConstants.TAB_INFO_Z_UNIT_SET,
        TAB_INFO_Z_UNIT = MapBasicConstants.TAB_INFO_Z_UNIT,
        TAB_INFO_BROWSER_LIST = MapBasicConstants.TAB_INFO_BROWSER_LIST,
        TAB_INFO_THEME_METADATA = MapBasicConstants.TAB_INFO_THEME_METADATA,
        TAB_INFO_COORDSYS_CLAUSE_WITHOUT_BOUNDS = MapBasicConstants.TAB_INFO_COORDSYS_CLAUSE_WITHOUT_BOUNDS,
        TAB_INFO_DESCRIPTION = MapBasicConstants.TAB_INFO_DESCRIPTION,
        TAB_INFO_TABLEID = MapBasicConstants.TAB_INFO_TABLEID,
        TAB_INFO_PARENTTABLEID = MapBasicConstants.TAB_INFO_PARENTTABLEID,
        TAB_INFO_ISMANAGED = MapBasicConstants.TAB_INFO_ISMANAGED,
        TAB_INFO_ADSK_TEXTOBJECT = MapBasicConstants.TAB_INFO_ADSK_TEXTOBJECT,
        TAB_INFO_OVERRIDE_COORDINATE_ORDER = MapBasicConstants.TAB_INFO_OVERRIDE_COORDINATE_ORDER,
        TAB_INFO_PERSIST = MapBasicConstants.TAB_INFO_PERSIST,
        TAB_INFO_CHARSET = MapBasicConstants.TAB_INFO_CHARSET
    }

    /// <summary>
    /// ServerConnectInfo attribute codes.
    /// </summary>
    public enum ServerConnectionInfoType
    {
        /// <summary>
        /// The driver name, which tells which kind of database the connection reaches.
        /// </summary>
        SERVER_INFO_TYPE = MapBasicConstants.SRV_CONNECT_INFO_DRIVER_NAME
    }
}
