/*
 * GeoJSON-style point made of a type string, a crs whose properties carry a name, and a coordinate
 * array. Bounds reuses the same CRS shape.
 */
using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    #region Public Classes

    [JsonObject(MemberSerialization.OptOut)]
    public class Point
    {
        #region Public Properties

        public string type { get; set; }

        public CRS crs { get; set; }

        /// <summary>
        /// The length is not checked. A two-dimensional point is an array such as [x, y], and an
        /// array of any length serializes unchanged.
        /// </summary>
        public double[] coordinates { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class CRS
    {
        #region Public Properties

        public string type { get; set; }

        public Properties properties { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class Bounds
    {
        #region Public Properties

        public CRS crs { get; set; }

        #endregion Public Properties
    }

    #endregion Public Classes
}
