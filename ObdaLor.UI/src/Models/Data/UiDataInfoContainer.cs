/*
 * Gathers what one map publish needs: the map's interop info, its tables with their layers, its
 * group layers, an optional label layer, and the repository name for the map itself, which starts
 * as an empty object rather than null. Two flags read the interop info to tell whether label
 * sources and nested group layers exist.
 */
using ObdaLor.MiProInterOp.ObjectInfo.Maps;
using System.Collections.Generic;

namespace ObdaLor.UI.Models.Data
{
    public class UiDataInfoContainer
    {
        public MiProMapperInfo MiProMapperInfoObject { get; set; }
        public bool HasLabelLayer
        {
            get
            {
                return MiProMapperInfoObject.LabelLayer?.LABEL_SOURCES != null && MiProMapperInfoObject.LabelLayer.LABEL_SOURCES.Count > 0;
            }
        }
        public bool HasGroupLayers
        {
            get
            {
                return MiProMapperInfoObject.NestedGroupLayerInfos.Count > 0;
            }
        }
        public UiLabelLayerDataInfoContainer UiLabelLayerDataInfo { get; set; }
        public List<UiTableDataInfoContainer> UiTableDataInfoCollection { get; set; }
        public List<UiGroupLayerDataInfoContainer> UiGroupLayersInfoCollection { get; set; }
        public UiNamedResource NamedMap
        {
            get
            {
                return _namedMap;
            }
            set
            {
                _namedMap = value;
            }
        }
        private UiNamedResource _namedMap = new UiNamedResource();
    }
}
