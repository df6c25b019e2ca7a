/*
 * Serializable exception for HTTP 404 responses, carrying the not-found resource message; the
 * second constructor also keeps the response, error text and decoded path.
 */
using ObdaLor.Common.Exceptions;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using System;
using ObdaLor.Common.Properties;

namespace ObdaLor.SpectrumSpatialInterop.Spectrum.Exceptions
{
    [Serializable]
    public class ResourceNotFoundException : ServerException
    {
        public ResourceNotFoundException() : base(Resources.NotFoundError)
        { }
        public ResourceNotFoundException(ErrorDetails errorDetails) : base(Resources.NotFoundError, errorDetails)
        { }
    }
}
