/*
 * Gathers the members of one group (plain layers and nested group layers) as named layer
 * references, ordered by their layer-list position. A plain layer is kept only when its data
 * container is found and its named layer was created. A nested group is kept only when at least
 * one of its own direct layers has a created named layer. Each kept member's container is marked
 * as belonging to a group layer. The two private lookups search the container collections linearly
 * and return the first match, or null when none is found.
 */
#region

using System.Collections.Generic;
using System.Linq;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.UI.Models.Data;

#endregion

namespace ObdaLor.UI.Definitions
{
    public class GroupLayerDefinitionBuilder
    {
        /// <summary>
        /// This method adds all layers a single group could contain into a single list. The order that the layers actually appear in is then respected and placed to the required layers list.
        /// </summary>
        /// <param name="layers">Instances of MiProLayerInfo that contain information about the layer.</param>
        /// <param name="groupLayers">Instances of MiProGroupLayerInfo that contain information about the layer.</param>
        /// <param name="container">Where the matching UiLayerDataInfoContainer instances and UiGroupLayerDataInfoContainer instances can be found..</param>
        /// <returns>A list of sorted NamedLayer instances.</returns>
        public List<NamedLayer> GetLayers(UiDataInfoContainer container,
                                          List<MiProLayerInfo> layers,
                                          List<MiProGroupLayerInfo> groupLayers)
        {
            var unsortedLayers = new List<OrderedNamedLayer>();
            if (layers.Count > 0)
            {
                foreach (var childLayer in layers)
                {
                    // Matching is by LAYER_ID across every table's layer collection.
                    var matchingLayerDataInfo = FindLayerDataInfo(container, childLayer); // Find the layer info that matches this childLayer
                    // A layer with no container or with an uncreated named layer is skipped, so it
                    // takes no position in the group.
                    if ((matchingLayerDataInfo != null) 
                        && matchingLayerDataInfo.NamedLayer.Created)
                    {
                        matchingLayerDataInfo.BelongsToGroupLayer = true;
                        var namedLayer = StubbUtils.CreateNamedLayer(matchingLayerDataInfo.MiProLayerInfoObject.LAYER_INFO_TABLE_NAME,
                                                                     matchingLayerDataInfo.MiProLayerInfoObject.LAYER_INFO_DISPLAY > MapInfoDisplay.Off,
                                                                     matchingLayerDataInfo.NamedLayer.FullPathInRepository);
                        // The layer-list ID is the position later used to sort the members.
                        unsortedLayers.Add(new OrderedNamedLayer(childLayer.LAYER_INFO_LAYERLIST_ID, namedLayer));
                    }
                }
            }
            if (groupLayers.Count > 0)
            {
                foreach (var childGroupLayer in groupLayers)
                {
                    // The result is used without a null check, so each child group is expected to
                    // have a matching group container.
                    var matchingLayerDataInfo = FindGroupLayerDataInfo(container, childGroupLayer);
                    var visibleChildLayerCount = 0;
                    // Only the group's direct LAYERS are counted; layers inside its own nested
                    // groups are not looked at.
                    foreach (MiProLayerInfo miLayer in matchingLayerDataInfo.MiProGroupLayerInfoObject.LAYERS)
                    {
                        var childLayerDataInfo = FindLayerDataInfo(container, miLayer);
                          if ((childLayerDataInfo != null) && (childLayerDataInfo.NamedLayer.Created))
                          {
                              ++visibleChildLayerCount;                          
                          }
                    }
                    // A group whose direct layers have no created named layer is left out, and its
                    // container is not marked.
                    if (visibleChildLayerCount > 0)
                    {
                        matchingLayerDataInfo.BelongsToGroupLayer = true;
                        var groupLayer = StubbUtils.CreateNamedLayer(childGroupLayer.GROUPLAYER_INFO_NAME, childGroupLayer.GROUPLAYER_INFO_DISPLAY, matchingLayerDataInfo.NamedGroupLayer.FullPathInRepository);
                        unsortedLayers.Add(new OrderedNamedLayer(childGroupLayer.GROUPLAYER_INFO_LAYERLIST_ID, groupLayer));
                    }
                }
            }
            // Sorts ascending by position through OrderedNamedLayer.CompareTo, so positions 3, 1
            // and 2 come out as 1, 2 and 3; List.Sort does not keep the order of equal positions.
            unsortedLayers.Sort();
            var sortedLayers = new List<NamedLayer>(from orderedNamedLayer in unsortedLayers select orderedNamedLayer.NamedLayer);
            return sortedLayers;
        }

        /// <summary>
        /// Returns the first group container whose GROUPLAYER_ID equals the given group's ID, or
        /// null.
        /// </summary>
        private UiGroupLayerDataInfoContainer FindGroupLayerDataInfo(UiDataInfoContainer container, MiProGroupLayerInfo groupLayerInfo)
        {
            foreach (var uiGroupLayerDataInfo in container.UiGroupLayersInfoCollection)
            {
                if (groupLayerInfo.GROUPLAYER_ID == uiGroupLayerDataInfo.MiProGroupLayerInfoObject.GROUPLAYER_ID)
                {
                    return uiGroupLayerDataInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first layer container, searching table by table, whose LAYER_ID equals the
        /// given layer's ID, or null.
        /// </summary>
        private UiLayerDataInfoContainer FindLayerDataInfo(UiDataInfoContainer container, MiProLayerInfo layerInfo)
        {
            foreach (var tableInfoContainer in container.UiTableDataInfoCollection)
            {
                foreach (UiLayerDataInfoContainer layerDataInfoContainer in tableInfoContainer.UiLayerDataInfoCollection)
                {
                    if (layerDataInfoContainer.MiProLayerInfoObject.LAYER_ID == layerInfo.LAYER_ID)
                    {
                        return layerDataInfoContainer;
                    }
                }
            }
            return null;
        }
    }
}
