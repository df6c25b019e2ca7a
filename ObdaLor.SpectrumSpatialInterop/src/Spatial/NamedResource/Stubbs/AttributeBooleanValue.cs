using ObdaLor.SpectrumSpatialInterop.Json;
using Newtonsoft.Json;


namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    /// <summary>
    /// BooleanValue AttributeValue representation for rest communication with a SpectrumSpatial Server
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    [JsonConverter(typeof(AttributeValueConverter))]
    public class AttributeBooleanValue : AttributeValue
    {
        /// <summary>
        /// Type of this AttributeValue
        /// </summary>
        public string type
        {
            // This is a fixed discriminator. The boolean is carried as a string, not as a JSON
            // bool.
            get { return "BooleanValue"; }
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
