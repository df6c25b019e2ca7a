using ObdaLor.Common.Properties;
using ObdaLor.SpectrumSpatialInterop.Spectrum.Exceptions;
using System;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Exceptions
{

    /// <summary>
    /// An exception that is thrown when we try to create a folder that exists in the Spectrum Spatial repository.
    /// </summary>
    public class FolderAlreadyExistsException : ServerException
    {

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ex"></param>
        public FolderAlreadyExistsException( Exception ex ) : this(Resources.FolderNameAlreadyExistsOnServer, ex, null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="errorDetails"></param>
        public FolderAlreadyExistsException( Exception ex, ErrorDetails errorDetails ) : this( Resources.FolderNameAlreadyExistsOnServer, ex, errorDetails)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        /// <param name="errorDetails"></param>
        public FolderAlreadyExistsException(string message, Exception ex, ErrorDetails errorDetails): base(message, ex , errorDetails)
        {
        }

    }
}
