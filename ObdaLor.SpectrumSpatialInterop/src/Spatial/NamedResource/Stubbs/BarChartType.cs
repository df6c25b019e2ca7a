/*
 * Bar chart type, either MULTIPLE or STACKED; no other value is declared.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs {
    public enum BarChartType
    {
        MULTIPLE,
        STACKED
    }
}
