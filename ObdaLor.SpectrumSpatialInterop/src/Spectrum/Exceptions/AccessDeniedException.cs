/*
 * Exception used for HTTP 401 and 403 responses, and when the automatic re-login fails, carrying
 * the shared authentication-failure resource message.
 */
using ObdaLor.Common.Exceptions;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.Common.Properties;

namespace ObdaLor.SpectrumSpatialInterop.Spectrum.Exceptions
{
    public class AccessDeniedException : ServerException
    {
        #region Constructors
        public AccessDeniedException() : base(Resources.AuthenticationFailure) // Resource error message
        { }
        /// <summary>
        /// Also keeps the response, error text and decoded path.
        /// </summary>
        public AccessDeniedException(ErrorDetails errorDetails) : base(Resources.AuthenticationFailure, errorDetails)
        { }
        #endregion Constructors
    }
}
