/*
 * The base tree node that raises change notifications for its name, path, parent and its expanded,
 * selected and sub-admin state. Name, Path and Parent raise the event only when the value really
 * changes. The three flags raise it on every set. The protected fields let subclasses override a
 * setter and still call OnPropertyChanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ObdaLor.ResourceViewer.Models
{
    public class Item : INotifyPropertyChanged
    {
        /// <summary>
        /// The parent is typed as DirectoryItem, so only folders can hold children. NewItem reads
        /// its siblings through this reference.
        /// </summary>
        private DirectoryItem _parent;
        private string _path;
        protected string _name;
        protected bool _isExpanded;
        protected bool _isSelected;
        protected bool _isSubadmin;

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


        public virtual bool IsSubAdmin
        {
            get => _isSubadmin;
            set
            {
                _isSubadmin = value;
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

        public virtual DirectoryItem Parent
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
        /// CallerMemberName fills in the calling property's name, so the setters pass no argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
