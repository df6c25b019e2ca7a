using System.Threading.Tasks;
using ObdaLor.UI.Models.Data;

namespace ObdaLor.UI.Interfaces
{
    /// <summary>
    /// Makes the names and paths of what is about to be published fit the repository.
    /// </summary>
    public interface IUserDataValidator
    {
        Task ValidateUserData(UiDataInfoContainer uiDataInfoContainer);
    }
}
