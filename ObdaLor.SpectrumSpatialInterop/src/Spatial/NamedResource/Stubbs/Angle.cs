/*
 * Carries an angle as an optional number and an optional unit. Either part may be null, and the
 * unit is written as its enum name rather than its number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    #region Public Classes

    [JsonObject(MemberSerialization.OptOut)]
    public class Angle
    {
        #region Public Properties

        public double? value { get; set; }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public AngularUnit? uom { get; set; }

        #endregion Public Properties
    }

    #endregion Public Classes
}
