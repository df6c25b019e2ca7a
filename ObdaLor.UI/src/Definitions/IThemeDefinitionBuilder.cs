using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

namespace ObdaLor.UI.Definitions
{
    /// <summary>
    /// Builds the server theme of one desktop theme.
    /// </summary>
    public interface IThemeDefinitionBuilder
    {
        Theme GetTheme();
    }
}
