using ObdaLor.SpectrumSpatialInterop.Json;
using Newtonsoft.Json;


namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    /// <summary>
    /// DateTimeValue AttributeValue representation for rest communication with a SpectrumSpatial Server
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    [JsonConverter(typeof(AttributeValueConverter))]
    public class AttributeDateTimeValue : AttributeValue
    {
        /// <summary>
        /// Type of this AttributeValue
        /// </summary>
        public string type
        {
            // This is a fixed discriminator. The date and time are a string, and nothing here
            // checks their format.
            get { return "DateTimeValue"; }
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
