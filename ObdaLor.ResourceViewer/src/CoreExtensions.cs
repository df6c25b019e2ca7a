namespace ObdaLor.Core.Extensions
{
    /// <summary>
    /// The namespace is imported by the models but holds nothing that they use; it needs one type
    /// to exist.
    /// </summary>
    internal static class CoreExtensionsNamespace
    {
    }
}
