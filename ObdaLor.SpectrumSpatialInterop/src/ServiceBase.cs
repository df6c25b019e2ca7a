/*
 * Gives derived services a settable requests service for reaching the server.
 */
namespace ObdaLor.SpectrumSpatialInterop
{
    public class ServiceBase
    {
        public IRequestsService RequestsService { get; set; }
    }
}
