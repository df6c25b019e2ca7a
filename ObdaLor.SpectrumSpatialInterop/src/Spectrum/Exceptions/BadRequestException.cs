/*
 * Exception the requests service returns for HTTP 400 responses, with the bad-request resource
 * message and optional response details.
 */
using ObdaLor.Common.Exceptions;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.Common.Properties;

namespace ObdaLor.SpectrumSpatialInterop.Spectrum.Exceptions
{
    public class BadRequestException : ServerException
    {
        public BadRequestException() : base(Resources.BadRequestError)
        { }
        public BadRequestException(ErrorDetails errorDetails) : base(Resources.BadRequestError, errorDetails)
        { }
    }
}
