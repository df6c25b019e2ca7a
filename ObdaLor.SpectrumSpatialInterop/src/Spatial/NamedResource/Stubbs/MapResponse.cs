/*
 * Read-side shapes for a map resource. The details wrap a describeMapResponse, which holds the
 * same MapDescription used for definitions plus a view with zoom, center, bounds and a projected
 * flag.
 */
using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    #region Public Classes
    [JsonObject(MemberSerialization.OptOut)]
    public class MapResponse : ResourceResponse
    {
        #region Public Properties

        public MapResponseDetails details { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class MapResponseDetails
    {
        #region Public Properties

        public DescribeMapResponse describeMapResponse { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class DescribeMapResponse
    {
        #region Public Properties
        /// <summary>
        /// These members are Pascal-cased, but camel-cased JSON keys still bind, because Newtonsoft
        /// ignores case when matching names on reading.
        /// </summary>
        public MapDescription MapDescription { get; set; }
        public MapResponseViewMapDescription ViewDescription { get; set; }
        #endregion
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class MapResponseViewMapDescription
    {
        #region Public Properties
        public Distance zoom { get; set; }
        public Point center { get; set; }
        public Bounds bounds { get; set; }
        public bool projected { get; set; }
        #endregion

    }
    #endregion Public Classes
}
