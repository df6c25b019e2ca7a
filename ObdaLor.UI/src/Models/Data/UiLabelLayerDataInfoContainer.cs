/*
 * Pairs the label layer's repository name, which starts non-null, with the label sources published
 * under it. The source list is not created here and starts null.
 */
using System.Collections.Generic;

namespace ObdaLor.UI.Models.Data
{
    public class UiLabelLayerDataInfoContainer
    {
        public UiNamedResource NamedLabelLayer
        {
            get
            {
                return _namedLabelLayer;
            }
            set
            {
                _namedLabelLayer = value;
            }
        }
        private UiNamedResource _namedLabelLayer = new UiNamedResource();
        public List<UiLabelSourceInfoContainer> UiLabelSourceInfoCollection { get; set; }
    }
}
