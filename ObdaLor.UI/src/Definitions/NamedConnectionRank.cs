namespace ObdaLor.UI.Definitions
{
    /// <summary>
    /// How strongly a connection is preferred when matching tables; a higher value is tried first.
    /// </summary>
    public enum NamedConnectionRank
    {
        LOW,
        NORMAL,
        PREFERRED
    }
}
