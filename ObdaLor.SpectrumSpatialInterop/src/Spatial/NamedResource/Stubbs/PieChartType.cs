/*
 * Pie chart type, FULL or HALF; no other value is declared.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs {
    public enum PieChartType
    {
        FULL,
        HALF
    }
}
