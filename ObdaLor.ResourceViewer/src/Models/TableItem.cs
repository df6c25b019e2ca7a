/*
 * A repository item whose type is fixed to a named table.
 */
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.ResourceViewer.Models
{
    public class TableItem : RepoItem
    {
        public override ResourceType Type => ResourceType.NamedTable;
    }
}
