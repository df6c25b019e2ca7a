/*
 * Overrides one legend row with a visibility flag and a description. Because visible is a plain
 * bool, an omitted value reads as false.
 */
using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    #region Public Classes

    [JsonObject(MemberSerialization.OptOut)]
    public class LegendRowOverride
    {
        #region Public Properties

        public bool visible { get; set; }

        public string description { get; set; }

        #endregion Public Properties
    }

    #endregion Public Classes
}
