/*
 * Wraps legend row overrides in an object with a legendRowOverride array, the nesting used by the
 * pie chart layer.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class LegendRowOverrideList
    {
        #region Public Properties

        public List<LegendRowOverride> legendRowOverride { get; set; }

        #endregion Public Properties
    }
}
