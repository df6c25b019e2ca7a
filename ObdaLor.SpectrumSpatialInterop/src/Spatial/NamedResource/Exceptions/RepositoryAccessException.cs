using ObdaLor.Common.Exceptions;
using ObdaLor.Common.Properties;
using System;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Exceptions
{

    /// <summary>
    /// An exception that is thrown when access to a particular resource fails
    /// </summary>
    public class RepositoryAccessException : NamedResourceCreatorException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RepositoryAccessException() : base(Resources.UnknownError)
		{		
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public RepositoryAccessException(string message, Exception innerException) : base(message, innerException)
        {
        }

    }
}
