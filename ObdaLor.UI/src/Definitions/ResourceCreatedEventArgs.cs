/*
 * Carries a resource-creation response together with the type name the caller intended to create.
 */
using System;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;

namespace ObdaLor.UI.Definitions
{
    public class ResourceCreatedEventArgs : EventArgs
    {
        public CreateResourceResponse Response { get; set; }

        public string IntendedType { get; set; }
    }
}
