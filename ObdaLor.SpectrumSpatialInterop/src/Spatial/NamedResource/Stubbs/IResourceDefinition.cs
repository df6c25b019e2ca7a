/*
 * A resource definition exposes only its named resource type, read-only.
 */
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs {
    public interface IResourceDefinition {
        ResourceType namedResourceType { get; }
    }
}
