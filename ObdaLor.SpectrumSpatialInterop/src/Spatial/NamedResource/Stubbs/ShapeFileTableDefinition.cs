/*
 * Table definition for a shapefile given by file name. Its character set and spatial reference
 * name are kept as plain strings.
 */
using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class ShapeFileTableDefinition : TableDefinition
    {
        #region Public Properties

        public string charSet { get; set; }

        public string fileName { get; set; }

        public string srsName { get; set; }

        #endregion Public Properties
    }
}
