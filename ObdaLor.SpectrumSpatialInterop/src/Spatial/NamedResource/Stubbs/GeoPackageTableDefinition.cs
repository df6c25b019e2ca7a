using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    /// <summary>
    /// <see cref="TableDefinition"/> specific to GeoPackage files.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class GeoPackageTableDefinition : TableDefinition
    {
        #region Public Properties

        /// <summary>
        /// The path to the GeoPackage file.
        /// </summary>
        public string fileName { get; set; }

        /// <summary>
        /// Name of the table to be used in the GeoPackage.
        /// </summary>
        public string dbTable { get; set; }

        #endregion Public Properties
    }
}
