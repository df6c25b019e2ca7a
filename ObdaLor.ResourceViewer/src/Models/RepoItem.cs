/*
 * A tree node with a settable resource type. Subclasses fix the type by overriding Type.
 */
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.ResourceViewer.Models
{
    public class RepoItem : Item
    {
        public virtual ResourceType Type { get; set; }
    }
}
