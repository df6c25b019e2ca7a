/*
 * Pairs a server URL with a selected flag. Equality and hashing use only the URL, so the Contains
 * check in GetServerListToSave finds a server whatever its flag.
 */
namespace ObdaLor.Common.Config
{
    public class Server
    {
        public string ServerUrl
        {
            get; set;
        }

        public bool Selected
        {
            get; set;
        }

        public Server(string serverUrl, bool selected = false)
        {
            this.ServerUrl = serverUrl;
            this.Selected = selected;
        }

        public override bool Equals(object obj)
        {
            // The comparison is ordinal and case-sensitive. A null ServerUrl here throws.
            return (obj is Server server) && ServerUrl.Equals(server.ServerUrl);
        }

        public override int GetHashCode()
        {
            return ServerUrl.GetHashCode();
        }
    }
}
