/*
 * Lists eleven layer kinds, from NamedLayer to FeatureLayer; the declaration order fixes each
 * member's integer value.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.Common
{
    public enum LayerType
    {
        NamedLayer,
        PieLayer,
        LineChartLayer,
        LabelLayer,
        LineLinkageLayer,
        GroupLayer,
        BarLayer,
        GraduatedSymbolLayer,
        GeometryLayer,
        GridLayer,
        FeatureLayer
    }
}
