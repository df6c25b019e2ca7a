/*
 * Builds one renderable label layer that lists the repository paths of the created label sources
 * in the given container, in collection order. Sources whose named label source was not created
 * are skipped. With no created sources, the layer's label source list is empty.
 */
#region

using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.UI.Models.Data;

#endregion

namespace ObdaLor.UI.Definitions
{
    public class LabelLayerDefinitionBuilder
    {
        public LabelLayerRepresentation GetLabelLayer(UiLabelLayerDataInfoContainer container)
        {
            var labelLayer = new LabelLayerRepresentation
                                 {
                                     description = "Label Layer",
                                     renderable = true,
                                     labelSource = new System.Collections.Generic.List<NamedLabelSource>()
                                 };
            // Each named label source is referenced only by its full repository path.
            foreach (UiLabelSourceInfoContainer labelSource in container.UiLabelSourceInfoCollection)
            {
                if (labelSource.NamedLabelSource.Created)
                {
                    var namedLabelSource = new NamedLabelSource
                                               {
                                                   name = labelSource.NamedLabelSource.FullPathInRepository
                                               };
                    labelLayer.labelSource.Add(namedLabelSource);
                }
            }
            return labelLayer;
        }
    }
}
