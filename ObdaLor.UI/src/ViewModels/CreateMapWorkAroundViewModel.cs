/*
 * Lets the user decide which layers with unsupported features to drop before the map moves on to
 * data matching. `BuildErrorCollection` creates one row per layer error, with every row initially
 * not excluded. Continue gathers the layer IDs of excluded rows and removes those layers from the
 * shared map info. It then opens the data-match view, unless no layers would remain, in which case
 * it shows an error box and stays. Cancel returns to the home page.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using ObdaLor.Common.Properties;
using ObdaLor.Common.Utils.ThirdParty;
using ObdaLor.Core.Interfaces;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.MiProInterOp.ObjectInfo.Maps;
using ObdaLor.UI.Commands;
using ObdaLor.UI.Models;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace ObdaLor.UI.ViewModels
{
    [ExcludeFromCodeCoverage]
    public class CreateMapWorkAroundViewModel : ViewModelBase
    {
        private readonly IAddInController _addInController;
        private readonly MiProMapperInfo _mapInfo;
        private RelayCommand _continueCommand;
        private RelayCommand _cancelCommand;
        private ObservableCollection<LayerErrorModel> _errors;
        private bool _isLayerListVisible;
        private MiProNotSupportedStatusInfo _selectedLayerError;

        public CreateMapWorkAroundViewModel(IAddInController addincontroller, MiProMapperInfo mapInfo)
        {
            _mapInfo = mapInfo;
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
        /// Raises `PropertyChanged` on every assignment, even when the value is unchanged.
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

        /// <summary>
        /// Requires `BuildErrorCollection` to have run first, because it reads `Errors`. A layer is
        /// removed if any of its rows is excluded. For example, a map of 3 layers with layer 5
        /// excluded removes one layer and continues; excluding all 3 gives 3 - 3 = 0 and stops with
        /// the message.
        /// </summary>
        private void OnContinue()
        {
            var excludeLayerIdList = Errors.ToList().FindAll(t => t.IsExcluded).Select(layer => layer.LayerId);


            List<MiProLayerInfo> excludedLayers = _mapInfo.LayerInfos.FindAll(
                layer => excludeLayerIdList.Contains(layer.LAYER_ID));
            if (_mapInfo.LayerInfos.Count - excludedLayers.Count <= 0)
            {
                // Prepares the next message box to be centred on the add-in's main UI window
                // before it is shown.
                MessageBoxHelper.PrepToCenterMessageBoxOnHandle(_addInController.MainUiContainerHandle);
                MessageBox.Show(Resources.No_Layers_Left_To_Upload, Resources.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Removes the excluded layers from the `MiProMapperInfo` object given to the
            // constructor, so the caller's map info sees the removal.
            _mapInfo.RemoveLayers(excludedLayers);
            _addInController?.ShowDataMatchView();
        }

        private void OnCancel() => _addInController?.ShowHomePage();

        public ICommand ContinueCommand
        {
            get { return _continueCommand ?? (_continueCommand = new RelayCommand(OnContinue)); }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(OnCancel)); }
        }

        /// <summary>
        /// Builds one row per error in dictionary order, each tagged with its layer's alias and ID.
        /// Rows start not excluded, so Continue keeps every layer unless the user marks some.
        /// </summary>
        public void BuildErrorCollection(Dictionary<MiProLayerInfo, List<MiProNotSupportedStatusInfo>> layerErrors)
        {
            var errorCollection = new ObservableCollection<LayerErrorModel>();
            foreach (var layer in layerErrors)
            {
                var miProLayerInfo = layer.Key;
                var errorList = layer.Value;
                foreach (var error in errorList)
                {
                    errorCollection.Add(new LayerErrorModel()
                    {
                        LayerAlias = miProLayerInfo.LAYER_INFO_ALIAS,
                        LayerId = miProLayerInfo.LAYER_ID,
                        ErrorAlert = error,
                        IsExcluded = false
                    });
                }
            }

            // The layer list is shown only when there are at least two rows; zero or one row hides
            // it.
            IsLayerListVisible = errorCollection.Count > 1;
            Errors = errorCollection;
        }
    }
}
