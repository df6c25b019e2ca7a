/*
 * Builds the list of label sources for a map, one per labelled layer, from the layer infos held by
 * the mapper info. The constructor that takes a mapper info sorts those layers by label order,
 * then wraps each eligible layer in a base label source (index -1) plus numbered override sources.
 * A dictionary keyed by layer id is filled alongside the list so that RemoveLabelSources can later
 * drop a layer's source by id. Unsupported features found while building the sources go to the
 * shared not-supported collector passed in.
 */
using System.Collections.Generic;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.MiProInterOp.ObjectInfo.Maps;

namespace ObdaLor.MiProInterOp.ObjectInfo.Layers
{
    public class MiProLabelLayer
    {
        #region [ Properties ]

        /// <summary>
        /// Provides the layer list, the visibility of each group and the scale flag used for every
        /// source.
        /// </summary>
        private readonly MiProMapperInfo _mapperInfo;
        private readonly MiProMapperNotSupportedInfos _mapperNotSupportedInfos;
        /// <summary>
        /// Holds only the base sources added to LABEL_SOURCES, not overrides; RemoveLabelSources
        /// removes from the list but leaves entries here.
        /// </summary>
        private readonly Dictionary<int, MiProLayerLabelSource> _layerIdToLabelSourceDictionary = new Dictionary<int, MiProLayerLabelSource>();

        /// <summary>
        /// Stays null when the parameterless constructor is used.
        /// </summary>
        public List<MiProLayerLabelSource> LABEL_SOURCES { get; set; }

        #endregion

        public MiProLabelLayer()
        {
        }

        public MiProLabelLayer(MiProMapperInfo mapperInfo, MiProMapperNotSupportedInfos notSupportedInfos)
        {
            _mapperInfo = mapperInfo;
            _mapperNotSupportedInfos = notSupportedInfos;
            LABEL_SOURCES = new List<MiProLayerLabelSource>();
            PopulateLabelSources();
        }

        private void PopulateLabelSources()
        {
            var layerInfos = _mapperInfo.LayerInfos;
            // Sorts the mapper's own list in place, so its later users see label order too;
            // List.Sort is not stable, so layers with equal label order may swap.
            layerInfos.Sort(new LayerOrderComparer());
            foreach (var layerInfo in layerInfos)
            {
                // Group, Ftb and themed layers never get a label source of their own.
                if (layerInfo.LAYER_INFO_TYPE == (int)MiProLayerType.Group ||
                    layerInfo.LAYER_INFO_TYPE == (int)MiProLayerType.Ftb ||
                    layerInfo.OBJECT_THEME_LAYER != null)
                {
                    continue;
                }
                // A parent group id of 0 means no parent group, so the layer is treated as not
                // hidden.
                var parentGroupHidden = layerInfo.LAYER_INFO_PARENT_GROUP_ID != 0 && !_mapperInfo.IsGroupLayerVisible(layerInfo.LAYER_INFO_PARENT_GROUP_ID);

                var labelSource = new MiProLayerLabelSource(_mapperNotSupportedInfos, layerInfo, -1, parentGroupHidden);
                // A layer whose base expression is empty is skipped with all its overrides, even
                // if an override has an expression.
                if (string.IsNullOrEmpty(labelSource.LABEL_PROPERTIES.EXPRESSION))
                {
                    continue;
                }
                labelSource.USE_SCALE = _mapperInfo.UseScale;
                // Add throws if two layer infos share a LAYER_ID.
                _layerIdToLabelSourceDictionary.Add(layerInfo.LAYER_ID, labelSource);
                LABEL_SOURCES.Add(labelSource);
                var labelOverrideCount = layerInfo.LAYER_INFO_OVR_LBL_COUNT;
                // Override indices are 1-based: a count of 2 creates sources 1 and 2, and a count
                // of 0 creates none.
                for (var i = 1; i <= labelOverrideCount; i++)
                {
                    var overrideSource = new MiProLayerLabelSource(_mapperNotSupportedInfos, layerInfo, i, parentGroupHidden);
                    overrideSource.USE_SCALE = _mapperInfo.UseScale;
                    if (!string.IsNullOrEmpty(overrideSource.LABEL_PROPERTIES.EXPRESSION))
                    {
                        labelSource.LABEL_OVERRIDE_SOURCES.Add(overrideSource);
                    }
                }
            }
        }

        public void RemoveLabelSources(List<MiProLayerInfo> layerInfos)
        {
            // The early return also covers instances made with the parameterless constructor,
            // whose LABEL_SOURCES is null.
            if (layerInfos == null || layerInfos.Count == 0 || LABEL_SOURCES == null || LABEL_SOURCES.Count == 0)
            {
                return;
            }
            foreach (var layerInfo in layerInfos)
            {
                // Layers that never got a label source, such as skipped or group layers, leave
                // labelSource null and are ignored.
                _layerIdToLabelSourceDictionary.TryGetValue(layerInfo.LAYER_ID, out var labelSource);
                if (labelSource != null && LABEL_SOURCES.Contains(labelSource))
                {
                    LABEL_SOURCES.Remove(labelSource);
                }
            }
        }
    }

    /// <summary>
    /// Orders layers in ascending LAYER_INFO_LBL_ORDER: orders 3, 1, 2 sort as 1, 2, 3.
    /// </summary>
    internal class LayerOrderComparer : IComparer<MiProLayerInfo>
    {
        public int Compare(MiProLayerInfo layerInfoA, MiProLayerInfo layerInfoB)
        {
            if (layerInfoA.LAYER_INFO_LBL_ORDER == layerInfoB.LAYER_INFO_LBL_ORDER)
            {
                return 0;
            }
            if (layerInfoA.LAYER_INFO_LBL_ORDER < layerInfoB.LAYER_INFO_LBL_ORDER)
            {
                return -1;
            }
            return 1;
        }
    }
}
