/*
 * Holds a label angle and an optional relative orientation type, which can be null.
 */
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

namespace ObdaLor.UI.Definitions
{
    public class Orientation
    {
        public Angle Angle { get; set; }

        public LabelRelativeOrientationType? OrientationType { get; set; }
    }
}
