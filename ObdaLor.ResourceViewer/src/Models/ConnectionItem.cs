/*
 * Marks a repository item as a named connection by fixing its Type.
 */
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.ResourceViewer.Models
{
    public class ConnectionItem : RepoItem
    {
        public override ResourceType Type => ResourceType.NamedConnection;
    }
}
