/*
 * Exception for failures reaching the server: transport errors wrapped from HttpRequestException,
 * and HTTP 502 responses.
 */
using ObdaLor.Common.Exceptions;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using System;
using ObdaLor.Common.Properties;

namespace ObdaLor.SpectrumSpatialInterop.Spectrum.Exceptions
{

    public class ServerCommunicationException : ServerException
    {

        /// <summary>
        /// Wraps a transport failure under the default failed-to-connect message; the requests
        /// service passes in the HttpRequestException's inner cause.
        /// </summary>
        public ServerCommunicationException(Exception ex) : this(Resources.FailedToConnectToServer, ex)
        { }
        public ServerCommunicationException(string message, Exception ex) : base(message, ex)
        { }

        public ServerCommunicationException() : base(Resources.FailedToConnectToServer) {
        }
        public ServerCommunicationException(ErrorDetails errorDetails) : base(Resources.FailedToConnectToServer, errorDetails)
        { }
    }
}
