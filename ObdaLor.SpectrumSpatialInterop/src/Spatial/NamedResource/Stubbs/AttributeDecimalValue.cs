using ObdaLor.SpectrumSpatialInterop.Json;
using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    /// <summary>
    /// DecimalValue AttributeValue representation for rest communication with a SpectrumSpatial Server
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    [JsonConverter(typeof(AttributeValueConverter))]
    public class AttributeDecimalValue : AttributeValue
    {
        /// <summary>
        /// Type of this AttributeValue
        /// </summary>
        public string type
        {
            // This is a fixed discriminator. The value is kept as a string, so no decimal
            // precision is lost in conversion here.
            get { return "DecimalValue"; }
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
