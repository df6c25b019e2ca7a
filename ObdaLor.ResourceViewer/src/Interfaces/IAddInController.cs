using System;
using System.Threading.Tasks;
using ObdaLor.Common.Config;
using ObdaLor.MiProInterOp.ObjectInfo.Maps;
using ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.SpectrumSpatialInterop.Spectrum;

namespace ObdaLor.Core.Interfaces
{
    /// <summary>
    /// What the views and view models ask of the add-in: its services, its config, and the moves
    /// between its screens.
    /// </summary>
    public interface IAddInController
    {
        IMiProAddinService MiProAddinService { get; set; }
        ISpectrumService SpectrumService { get; set; }
        INamedResourceHelper NamedResourceHelper { get; }
        ConnectionConfig ActiveConnection { get; }
        IApplicationConfig ApplicationConfig { get; }
        IntPtr MainUiContainerHandle { get; set; }

        void ShowWorkAroundView();
        void ShowHomePage();
        void ShowDataMatchView();
        void ShowMapUploaderWizard(MiProMapperInfo miProMapperInfo);
        void ShowServersDialog(bool showInCenter = false);
        Task<bool> Disconnect();
    }
}
