/*
 * Wraps a named connection for display, together with a three-state found flag and an optional
 * table display model. Each setter stores its value and then raises a property-changed
 * notification under the property's name, so bound views refresh.
 */
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

namespace ObdaLor.UI.ViewModels
{
    public class ConnectionDisplayItem : ViewModelBase
    {
        private bool? _found;
        private DataMatch.TableConnectionDisplayModel _table;
        private NamedConnection _namedConnection;

        /// <summary>
        /// The constructor assigns through the setters, so each property raises its notification
        /// once here. A null found is kept as is, and AssociatedTable stays null unless tableInfo
        /// is passed.
        /// </summary>
        public ConnectionDisplayItem(NamedConnection connection, bool? found, DataMatch.TableConnectionDisplayModel tableInfo = null)
        {
            Connection = connection;
            Found = found;
            AssociatedTable = tableInfo;
        }

        public DataMatch.TableConnectionDisplayModel AssociatedTable
        {
            get => _table;
            set 
            {
                _table = value;
                OnPropertyChanged("AssociatedTable");
            }
        }

        public bool? Found
        {
            get => _found;
            set 
            {
                _found = value;
                OnPropertyChanged("Found");
            }
        }

        public NamedConnection Connection
        {
            get => _namedConnection;
            set 
            { 
                _namedConnection = value;
                OnPropertyChanged("Connection");
            }
        }
    }
}
