namespace ObdaLor.MiProInterOp.DataSourceAPI
{
    /// <summary>
    /// INamedResourceHelper imports this namespace but uses nothing in it; it needs one type to exist.
    /// </summary>
    public enum DataSourceKind
    {
    }
}
