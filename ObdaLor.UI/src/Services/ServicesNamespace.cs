namespace ObdaLor.UI.Services
{
    /// <summary>
    /// The namespace is imported by the resource definition factory but holds nothing that it
    /// uses; it needs one type to exist.
    /// </summary>
    internal static class ServicesNamespace
    {
    }
}
