using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

namespace ObdaLor.UI.Definitions
{
    /// <summary>
    /// Builds the server layer of a layer whose desktop theme draws objects (bars, pies, graduated
    /// symbols).
    /// </summary>
    public interface IObjectThemeDefinitionBuilder
    {
        LayerDefinition GetLayerDefinition();
    }
}
