/*
 * Implements INotifyPropertyChanged for view models. OnPropertyChanged uses the calling member's
 * name unless a property name is passed explicitly.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ObdaLor.UI.ViewModels
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
