/*
 * A repository item whose type is fixed to a named map.
 */
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.ResourceViewer.Models
{
    public class MapItem : RepoItem
    {
        public override ResourceType Type => ResourceType.NamedMapAndView;
    }
}
