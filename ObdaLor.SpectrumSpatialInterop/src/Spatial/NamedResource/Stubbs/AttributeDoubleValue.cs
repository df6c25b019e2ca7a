using ObdaLor.SpectrumSpatialInterop.Json;
using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    /// <summary>
    /// DoubleValue AttributeValue representation for rest communication with a SpectrumSpatial Server
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    [JsonConverter(typeof(AttributeValueConverter))]
    public class AttributeDoubleValue : AttributeValue
    {
        /// <summary>
        /// Type of this AttributeValue
        /// </summary>
        public string type
        {
            // This is a fixed discriminator. The number is carried as a string, so formatting is
            // left to the caller.
            get { return "DoubleValue"; }
        }


        /// <summary>
        /// Value of this AttributeValue   
        /// </summary>
        public string value
        {
            get;
            set;
        }
    }
}
