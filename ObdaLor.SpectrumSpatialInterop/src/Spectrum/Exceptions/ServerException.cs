using ObdaLor.Common.Exceptions;
using ObdaLor.Common.Properties;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using System;

namespace ObdaLor.SpectrumSpatialInterop.Spectrum.Exceptions
{
    /// <summary>
    /// and exception for when the Server returns an error
    /// </summary>
    [Serializable()]
    public class ServerException : NamedResourceCreatorException
    {
        /// <summary>
        /// Backing field for ErrorDetails. It stays null when a constructor without ErrorDetails is
        /// used, so readers must check it for null.
        /// </summary>
        ErrorDetails _errorDetails;

        /// <summary>
        /// Constructor
        /// </summary>
        public ServerException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        public ServerException(string message, Exception ex )
            : base(message, ex)
        {
        }
     
        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ex"></param>
        /// <param name="errorDetails"></param>
        protected ServerException(System.Exception ex, ErrorDetails errorDetails)
            : base(Resources.UnknownError, ex )
        {
            // The message is always Resources.UnknownError here. The server detail is carried only
            // in ErrorDetails and the inner exception.
            this.ErrorDetails = errorDetails;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        /// <param name="errorDetails"></param>
        protected ServerException(string message, Exception ex, ErrorDetails errorDetails)
            : base(message, ex)
        {
            this.ErrorDetails = errorDetails;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="errorDetails"></param>
        public ServerException(string message, ErrorDetails errorDetails)
            : base(message)
        {
            this.ErrorDetails = errorDetails;
        }

        /// <summary>
		/// Constructor
		/// </summary>
        /// <param name="errorDetails"></param>
        public ServerException(ErrorDetails errorDetails)
        {
            // This calls the base parameterless constructor, so no message is passed on from here.
            this.ErrorDetails = errorDetails;
        }

	    /// <summary>
	    /// Content associated with the error
	    /// </summary>
	    public ErrorDetails ErrorDetails
	    {
	        // This property is publicly settable, so the details can be attached or replaced after
	        // construction.
	        get { return _errorDetails; }
	        set { _errorDetails = value; }
	    }
    }
}
