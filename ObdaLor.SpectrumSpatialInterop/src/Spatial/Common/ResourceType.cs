/*
 * Enumerates the repository resource kinds. Member names are used verbatim, for example in the
 * type= query filter built by MiProAddinService, so renaming a member changes the requests that
 * are sent.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.Common
{
    public enum ResourceType
    {
        NamedFeatureConfiguration,
        NamedMappingConfiguration,
        NamedMapTilingConfiguration,
        NamedResourceConfiguration,
        NamedUserManagementConfiguration,
        NamedWFSConfiguration,
        NamedWMSConfiguration,
        NamedWMTSConfiguration,
        Folder,
        NamedResourceMetadata,
        NamedMapAndView,
        NamedLabelLayer,
        NamedBarLayer,
        NamedPieLayer,
        NamedGraduatedSymbolLayer,
        NamedFeatureLayer,
        NamedLineChartLayer,
        NamedLineLinkageLayer,
        NamedGroupLayer,
        NamedFeatureLabelSource,
        NamedWMTSLayer,
        NamedTable,
        NamedConnection,
        NamedGridStyle,
        NamedRasterStyle,
        NamedCompositeStyle,
        NamedTextStyle,
        NamedAreaStyle,
        NamedLineStyle,
        NamedPointStyle,
        NamedTile,
        /// <summary>
        /// ResourceTypeConverter returns this value when a JSON value cannot be read as any other
        /// member, so it has to stay defined.
        /// </summary>
        None
    }
}
