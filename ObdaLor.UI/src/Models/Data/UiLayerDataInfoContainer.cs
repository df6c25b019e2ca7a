/*
 * Ties one layer's interop info to its repository name and to reference names for a table and a
 * label source. The layer name starts as a new object, while both reference names stay null until
 * something assigns them.
 */
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.MiProInterOp.ObjectInfo.Tables;

namespace ObdaLor.UI.Models.Data
{
    public class UiLayerDataInfoContainer
    {
        public MiProLayerInfo MiProLayerInfoObject { get; set; }
        public UiNamedResource NamedLayer
        {
            get
            {
                return _namedLayer;
            }
            set
            {
                _namedLayer = value;
            }
        }
        public UiNamedResource NamedTableReference { get; set; }
        public UiNamedResource NamedLabelSourceReference { get; set; }
        public bool BelongsToGroupLayer { get; set; }
        private UiNamedResource _namedLayer = new UiNamedResource();
    }
}
