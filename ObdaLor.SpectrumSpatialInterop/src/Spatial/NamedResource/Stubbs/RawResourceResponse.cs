/*
 * Holds a resource returned as a single XML string, which is left unparsed for the caller.
 */
using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class RawResourceResponse
    {
        #region Public Properties

        public string xml { get; set; }

        #endregion Public Properties
    }
}
