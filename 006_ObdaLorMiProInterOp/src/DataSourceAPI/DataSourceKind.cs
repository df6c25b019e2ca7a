namespace ObdaLor.MiProInterOp.DataSourceAPI
{
    /// <summary>
    /// Where a table's data lives: in files beside its TAB file or in a database.
    /// </summary>
    public enum DataSourceKind
    {
        File,
        Database
    }
}
