using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using System.Collections.Generic;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource
{
    /// <summary>
    /// A class that holds all the responses that may happen when creating lyers
    /// </summary>
    public class CreateNamedResourceResponse
    {
        /// <summary>
        /// Response from creating a named map representation on the server
        /// </summary>
        public CreateMapResponse createMapResponse { get; set; }

        /// <summary>
        /// List of responses from creating a named table on the server
        /// </summary>
        public List<CreateTableResponse> CreateTableResponses { get; set; }
    }

    /// <summary>
    /// Named Layer create resource response
    /// </summary>
    public class CreateResourceResponse
    {
        /// <summary>
        /// If the reponse has successfully created or Modified a layer on the sserver
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// A message describing an error message if it exists.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// The response from the server.
        /// </summary>
        public virtual ResourceResponse Response { get; set; }

        /// <summary>
        /// Error details of the exception if it exists.
        /// </summary>
        public ErrorDetails ErrorDetails { get; set; }
    }

    /// <summary>
    /// A class that represents the respone of creating a map on the server.
    /// </summary>
    public class CreateMapResponse : CreateResourceResponse
    {
        /// <summary>
        /// the path in the repository of the map on the server.
        /// </summary>
        public override ResourceResponse Response { get; set; }
    }

    /// <summary>
    /// A class that represents the respone of creating a table on the server.
    /// </summary>
    public class CreateTableResponse : CreateResourceResponse
    {
        /// <summary>
        /// the path in the repository of the table on the server.
        /// </summary>
        public override ResourceResponse Response { get; set; }

        /// <summary>
        /// a list of Layer responses that are connected to the table that were created on the SPectrum Spatial Server 
        /// </summary>
        public List<CreateLayerResponse> LayerResponses { get; set; }

        /// <summary>
        /// a list of Label source responses that are connected to the table that were created on the SPectrum Spatial Server 
        /// </summary>
        public List<CreateLabelSourceResponse> LabelSourceResponses { get; set; }
    }

    /// <summary>
    /// A class that represents the respone of creating a layer on the server.
    /// </summary>
    public class CreateLayerResponse : CreateResourceResponse
    {
        /// <summary>
        /// the path in the repository of the layer on the server.
        /// </summary>
        public override ResourceResponse Response { get; set; }
    }
    /// <summary>
	/// A class that represents the respone of creating a Label Sources on the server.
	/// </summary>
	public class CreateLabelSourceResponse : CreateResourceResponse
    {
        /// <summary>
        /// the path in the repository of the Label Source on the server.
        /// </summary>
        public override ResourceResponse Response { get; set; }
    }
}
