/*
 * Spectrum session contract: log in and out, read the account status and check a named role, over
 * a settable requests service.
 */
using System.Threading.Tasks;

namespace ObdaLor.SpectrumSpatialInterop.Spectrum {
    public interface ISpectrumService {

        IRequestsService RequestsService { get; set; }

        Task LogIn();

        Task LogOut();

        Task<AccountStatus> GetAccountStatus();

        Task<bool> HasRole(string role);
    }
}
