namespace ObdaLor.UI.Definitions
{
    /// <summary>
    /// The kind of layer an override theme is built for.
    /// </summary>
    public enum OverrideLayerType
    {
        Normal,
        Grid,
        Raster
    }
}
