/*
 * Read-side shapes for a layer resource. LayerResponse adds details, which hold a view description
 * and the layer definition, to the common response metadata. A layer definition can carry a table,
 * visibility constraints, a theme list, nested named layers and label source definitions. Any part
 * absent from the JSON stays null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    #region Public Classes
    [JsonObject(MemberSerialization.OptOut)]
    public class LayerResponse : ResourceResponse
    {
        #region Public Properties

        public LayerResponseDetails details { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class LayerResponseDetails
    {
        #region Public Properties
        /// <summary>
        /// The member is Pascal-cased, but a camel-cased viewDescription key still binds, because
        /// Newtonsoft matches names case-insensitively when reading.
        /// </summary>
        public DetailsViewDescription ViewDescription { get; set; }

        public LayerResponseDefinition layer { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class LayerResponseDefinition
    {
        #region Public Properties

        public bool renderable { get; set; }

        public string description { get; set; }

        public Table table { get; set; }

        public VisibilityConstraintList visibilityConstraintList { get; set; }

        public ThemeList themeList { get; set; }

        public List<NamedLayer> layer { get; set; }

        public List<LabelSourceResponseDefinition> labelSource { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class DetailsViewDescription
    {
        #region Public Properties
        public Distance zoom { get; set; }
        public Point center { get; set; }
        public Bounds bounds { get; set; }
        public bool projected { get; set; }
        #endregion

    }
    /// <summary>
    /// Holds a single name and serves as the properties object of CRS.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class Properties
    {
        #region Public Properties
        public string name { get; set; }
        #endregion

    }
    /// <summary>
    /// Only the MapBasic font style is kept from the style. Under default settings, any other
    /// members in the JSON are skipped during deserialization.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class StyleResponseDefinition
    {
        #region Public Properties

        public MapBasicFontStyle mapBasicFontStyle { get; set; }

        #endregion Public Properties
    }


    #endregion Public Classes
}
