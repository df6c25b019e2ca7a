/*
 * Bindable server connection entry holding the URL, the selection state and the credentials. Every
 * setter raises PropertyChanged even when the value is unchanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ObdaLor.UI.Models
{
    public class ServerConnectionInfo : INotifyPropertyChanged
    {
        private string _serverUrl;
        private bool _isSelected;
        private string _userName;
        private string _passWord;

        public ServerConnectionInfo(string serverUrl, bool isSelected, string username, string password)
        {
            // Trailing slashes are trimmed only here, not in the setter: "srv/rest//" becomes
            // "srv/rest", and a null URL stays null.
            ServerUrl = serverUrl?.TrimEnd('/');
            IsSelected = isSelected;
            UserName = username;
            PassWord = password;
        }

        public string ServerUrl
        {
            get { return _serverUrl; }
            set
            {
                _serverUrl = value;
                OnPropertyChanged(nameof(ServerUrl));
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                OnPropertyChanged(nameof(UserName));
            }
        }

        public string PassWord
        {
            get { return _passWord; }
            set
            {
                _passWord = value;
                OnPropertyChanged(nameof(PassWord));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
