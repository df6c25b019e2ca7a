/*
 * Serves as the base tree node for the connection folder browser, holding name, path, parent and
 * expansion and selection state. Each setter raises PropertyChanged with the property's own name.
 * The state fields are protected so ConnectionDirectoryItem can override IsExpanded and IsSelected
 * and read them. A bare instance of this class is what ConnectionDirectoryItem uses as its
 * placeholder child.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ObdaLor.ResourceViewer.Models
{
    public class ConnectionBrowseItem : INotifyPropertyChanged
    {
        private ConnectionDirectoryItem _parent;
        private string _path;
        protected string _name;
        protected bool _isExpanded;
        protected bool _isSelected;

        public virtual string Name
        {
            get => _name;
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Unlike Name, Path and Parent, IsExpanded and IsSelected raise PropertyChanged on every
        /// set, even when the value does not change.
        /// </summary>
        public virtual bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                _isExpanded = value;
                OnPropertyChanged();
            }
        }

        public virtual bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                OnPropertyChanged();
            }
        }

        public virtual string Path
        {
            get => _path;
            set
            {
                if (_path != value)
                {
                    _path = value;
                    OnPropertyChanged();
                }
            }
        }

        public virtual ConnectionDirectoryItem Parent
        {
            get => _parent;
            set
            {
                if (_parent != value)
                {
                    _parent = value;
                    OnPropertyChanged();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this with no
        /// argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
