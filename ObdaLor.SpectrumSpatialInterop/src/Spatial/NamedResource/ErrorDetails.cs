using System.Net.Http;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource
{
    /// <summary>
    /// Class containing the details of an exception from the server
    /// </summary>
     public class ErrorDetails
	{
        /// <summary>
        /// a responsse message from the http server
        /// </summary>
		public HttpResponseMessage ResponseMessage { get; set; }

        /// <summary>
        /// a path to the resource that was not found
        /// </summary>
		public string ResourcePath { get; set; }

        /// <summary>
        /// the content form the exception
        /// </summary>
		public string ResourceContent { get; set; }		
	}
}
