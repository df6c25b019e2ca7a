/*
 * Pairs one group layer's interop info with the repository name it will be published under. The
 * name object starts non-null, so callers can set its fields directly.
 */
using ObdaLor.MiProInterOp.ObjectInfo.Layers;

namespace ObdaLor.UI.Models.Data
{
    public class UiGroupLayerDataInfoContainer
    {
        public MiProGroupLayerInfo MiProGroupLayerInfoObject { get; set; }
        public UiNamedResource NamedGroupLayer
        {
            get
            {
                return _namedGroupLayer;
            }
            set
            {
                _namedGroupLayer = value;
            }
        }
        public bool BelongsToGroupLayer { get; set; }
        private UiNamedResource _namedGroupLayer = new UiNamedResource();
    }
}
