using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    /// <summary>
    /// Base symbol; each subclass fixes the type sent with it.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public abstract class SSMapBasicSymbol
    {
        #region Public Properties

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public abstract MapBasicSymbolType type { get; }

        #endregion Public Properties
    }

    /// <summary>
    /// Symbol with shape, color text and size; type is always MapBasic.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class SSMapBasic30Symbol : SSMapBasicSymbol
    {
        #region Public Properties

        public int shape { get; set; }

        public string color { get; set; }

        public int size { get; set; }

        public override MapBasicSymbolType type => MapBasicSymbolType.MapBasic;
        #endregion Public Properties
    }
}
