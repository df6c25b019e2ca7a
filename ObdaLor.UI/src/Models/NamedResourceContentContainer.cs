/*
 * Holds the named resources found at a path and in its layers folder. Both lists start empty, and
 * the layer folder defaults to the configured layers folder.
 */
using System.Collections.Generic;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.UI.Models.Settings;

namespace ObdaLor.UI.Models
{
    public class NamedResourceContentContainer
    {
        public List<Content> NamedResourcesAtPath { get; set; }

        public List<Content> NamedResourcesInLayersFolder { get; set; }

        public string TempLayerFolder { get; set; }

        public NamedResourceContentContainer()
        {
            NamedResourcesAtPath = new List<Content>();
            NamedResourcesInLayersFolder = new List<Content>();
            TempLayerFolder = UserSettings.LayersFolder;
        }
    }
}
