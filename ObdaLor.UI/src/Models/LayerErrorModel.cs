/*
 * Bindable row for one layer's not-supported alert, holding the alert, the layer id and alias, and
 * whether the user excluded the layer. Each setter raises PropertyChanged only when the new value
 * differs under !=, so assigning the same value sends no notice.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

namespace ObdaLor.UI.Models
{
    public class LayerErrorModel : INotifyPropertyChanged
    {
        private MiProNotSupportedStatusInfo _errorAlert;
        private bool _isExcluded;
        private int _layerId;
        private string _layerAlias;

        public MiProNotSupportedStatusInfo ErrorAlert
        {
            get => _errorAlert;
            set
            {
                if (_errorAlert != value)
                {
                    _errorAlert = value;
                    OnPropertyChanged(nameof(ErrorAlert));
                }
            }
        }
        public bool IsExcluded
        {
            get => _isExcluded;
            set
            {
                if (_isExcluded != value)
                {
                    _isExcluded = value;
                    OnPropertyChanged(nameof(IsExcluded));
                }
            }
        }
        public int LayerId
        {
            get => _layerId;
            set
            {
                if (_layerId != value)
                {
                    _layerId = value;
                    OnPropertyChanged(nameof(LayerId));
                }
            }
        }
        public string LayerAlias
        {
            get => _layerAlias;
            set
            {
                // Strings compare by value, so an equal string from another source raises no
                // notice.
                if (_layerAlias != value)
                {
                    _layerAlias = value;
                    OnPropertyChanged(nameof(LayerAlias));
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Each setter passes its name explicitly; CallerMemberName fills the name in only when the
        /// method is called without one.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
