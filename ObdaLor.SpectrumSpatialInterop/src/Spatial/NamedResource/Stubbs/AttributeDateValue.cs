using ObdaLor.SpectrumSpatialInterop.Json;
using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    /// <summary>
    /// DateValue AttributeValue representation for rest communication with a SpectrumSpatial Server
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    [JsonConverter(typeof(AttributeValueConverter))]
    public class AttributeDateValue : AttributeValue
    {
        /// <summary>
        /// Type of this AttributeValue
        /// </summary>
        public string type
        {
            // This is a fixed discriminator. The date is a string, and nothing here checks its
            // format.
            get { return "DateValue"; }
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
