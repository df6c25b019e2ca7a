/*
 * Links one label source's interop info to its own repository name and to a table reference name.
 * Only the label source name starts non-null; NamedTableReference stays null until assigned.
 */
using ObdaLor.MiProInterOp.ObjectInfo.Layers;

namespace ObdaLor.UI.Models.Data
{
    public class UiLabelSourceInfoContainer
    {
        public MiProLayerLabelSource MiProLabelSourceInfoObject { get; set; }
        public UiNamedResource NamedTableReference { get; set; }
        public UiNamedResource NamedLabelSource
        {
            get
            {
                return _namedLabelSource;
            }
            set
            {
                _namedLabelSource = value;
            }
        }
        private UiNamedResource _namedLabelSource = new UiNamedResource();
    }
}
