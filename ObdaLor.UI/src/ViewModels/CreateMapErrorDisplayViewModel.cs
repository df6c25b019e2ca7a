/*
 * Shows the layers whose features are not supported before a map is created, with one row per
 * error. `BuildErrorCollection` flattens the per-layer error lists into `Errors` and records
 * whether any layers remain to upload. That flag gates `ContinueCommand`, which opens the
 * work-around view; `CancelCommand` returns to the home page. The controller is optional, and
 * without one both commands do nothing.
 */
using ObdaLor.UI.Commands;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Collections.Generic;
using ObdaLor.Core.Interfaces;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.UI.Models;
using System.Diagnostics.CodeAnalysis;

namespace ObdaLor.UI.ViewModels
{
    [ExcludeFromCodeCoverage]
    public class CreateMapErrorDisplayViewModel : ViewModelBase
    {
        private readonly IAddInController _addInController;
        private RelayCommand _continueCommand;
        private RelayCommand _cancelCommand;
        private ObservableCollection<LayerErrorModel> _errors;
        private bool _isLayerListVisible;
        private MiProNotSupportedStatusInfo _selectedLayerError;
        private bool _hasLayersToUpload;

        public CreateMapErrorDisplayViewModel(IAddInController addincontroller = null)
        {
            _addInController = addincontroller;
        }

        public ObservableCollection<LayerErrorModel> Errors
        {
            get { return _errors; }
            set
            {
                if (_errors == value) return;
                _errors = value;
                OnPropertyChanged(nameof(Errors));
            }
        }

        public bool IsLayerListVisible
        {
            get { return _isLayerListVisible; }
            set
            {
                if (_isLayerListVisible == value) return;
                _isLayerListVisible = value;
                OnPropertyChanged(nameof(IsLayerListVisible));
            }
        }

        /// <summary>
        /// Unlike the other setters, this one raises `PropertyChanged` even when the same value is
        /// assigned again.
        /// </summary>
        public MiProNotSupportedStatusInfo SelectedLayerError
        {
            get { return _selectedLayerError; }
            set
            {
                _selectedLayerError = value;
                OnPropertyChanged(nameof(SelectedLayerError));
            }
        }

        private void OnContinue() => _addInController?.ShowWorkAroundView();

        public bool HasLayersToUpload
        {
            get { return _hasLayersToUpload; }
            set
            {
                if (_hasLayersToUpload != value)
                {
                    _hasLayersToUpload = value;
                    OnPropertyChanged(nameof(HasLayersToUpload));
                }
            }
        }

        /// <summary>
        /// Continue is allowed only when the last `BuildErrorCollection` call received a positive
        /// layer count.
        /// </summary>
        private bool CanContinue() => HasLayersToUpload;
        private void OnCancel() => _addInController?.ShowHomePage();

        public ICommand ContinueCommand
        {
            get { return _continueCommand ?? (_continueCommand = new RelayCommand(OnContinue, CanContinue)); }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(OnCancel)); }
        }

        /// <summary>
        /// Each error becomes its own row, so a layer with two errors appears twice; for example,
        /// two layers with 1 and 2 errors give three rows. Every row starts with `IsExcluded` set
        /// to true.
        /// </summary>
        public void BuildErrorCollection(Dictionary<MiProLayerInfo, List<MiProNotSupportedStatusInfo>> layerErrors, int layerCount)
        {
            HasLayersToUpload = (layerCount) > 0;
            var errorCollection = new ObservableCollection<LayerErrorModel>();
            foreach (var layer in layerErrors)
            {
                var miProLayerInfo = layer.Key;
                var errorList = layer.Value;
                foreach (var error in errorList)
                {
                    var errorModel = new LayerErrorModel()
                    {
                        LayerAlias = miProLayerInfo.LAYER_INFO_ALIAS,
                        LayerId = miProLayerInfo.LAYER_ID,
                        ErrorAlert = error,
                        IsExcluded = true
                    };
                    errorCollection.Add(errorModel);
                }
            }

            // The layer list is shown only when there are at least two rows; zero or one row hides
            // it.
            IsLayerListVisible = errorCollection.Count > 1;
            Errors = errorCollection;
        }
    }
}
