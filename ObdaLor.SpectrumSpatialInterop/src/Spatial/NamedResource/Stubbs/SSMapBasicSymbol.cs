/*
 * Models the three symbol kinds that a point style can hold. The abstract base declares a get-only
 * type, and each subclass overrides it with a fixed value: MapBasic, FontSymbol or BitmapSymbol.
 * The written JSON therefore names the kind its other properties belong to. Since type has no
 * setter, input never changes it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public abstract class SSMapBasicSymbol
    {
        #region Public Properties

        /// <summary>
        /// Abstract, so every subclass must supply its own symbol kind; nothing outside the class
        /// can set it.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public abstract MapBasicSymbolType type { get; }

        #endregion Public Properties
    }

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

    [JsonObject(MemberSerialization.OptOut)]
    public class SSMapBasicFontSymbol : SSMapBasicSymbol
    {
        public int shape { get; set; }
        public string color { get; set; }
        public int size { get; set; }
        public string fontName { get; set; }
        public bool bold { get; set; }
        public string border { get; set; }
        public bool dropShadow { get; set; }
        /// <summary>
        /// Rotation is a double, unlike the integer shape and size.
        /// </summary>
        public double rotation { get; set; }

        public override MapBasicSymbolType type
        {
            get { return MapBasicSymbolType.FontSymbol; }
        }
    }


    [JsonObject(MemberSerialization.OptOut)]
    public class SSMapBasicBitmapSymbol : SSMapBasicSymbol
    {
        public string uri { get; set; }
        public string color { get; set; }
        public int size { get; set; }
        public int customStyle { get; set; }

        public override MapBasicSymbolType type
        {
            get { return MapBasicSymbolType.BitmapSymbol; }
        }
    }
}
