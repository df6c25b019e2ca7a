/*
 * Exception for HTTP 500 responses, unless the error text names the license exception, in which
 * case a not-licensed exception is used instead.
 */
using ObdaLor.Common.Exceptions;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.Common.Properties;

namespace ObdaLor.SpectrumSpatialInterop.Spectrum.Exceptions
{
    public class InternalServerErrorException : ServerException
    {
        public InternalServerErrorException() : base(Resources.InternalServerError)
        { }
        public InternalServerErrorException(ErrorDetails errorDetails) : base(Resources.InternalServerError, errorDetails)
        { }
    }
}
