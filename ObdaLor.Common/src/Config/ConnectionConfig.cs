/*
 * Holds one set of connection settings: the username, the password, the chosen server and the list
 * of known servers. Equality compares only the credentials and the server, so SaveConnectionConfig
 * in ApplicationConfig returns without writing when these three match the stored values.
 */
using System;
using System.Collections.Generic;
using ObdaLor.Common.Utils;

namespace ObdaLor.Common.Config
{
    [Serializable]
    public sealed class ConnectionConfig
    {
        private string _server;

        public List<Server> ServerList { get; set; }

        public string Server
        {
            get => _server;
            // A null value is ignored and the previous value is kept, which is still null if the
            // constructor was given null. Other values are trimmed, so "  host  " is stored as
            // "host".
            set
            {
                if (value != null)
                    _server = value.Trim();
            }
        }

        public string Username { get; set; }

        public string Password { get; set; }

        public ConnectionConfig(string username, string password, List<Server> serverList,
            string server)
        {
            Username = username;
            Password = password;
            ServerList = serverList;
            Server = server;
        }

        /// <summary>
        /// ServerList is not compared, so two configs that differ only in their server lists count
        /// as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is ConnectionConfig connConfig) &&
                string.Equals(Username, connConfig.Username) && string.Equals(Password, connConfig.Password)
                && string.Equals(Server, connConfig.Server);
        }

        /// <summary>
        /// Only Username and Password are hashed. Objects that are equal under Equals match on both
        /// of these, so they always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (Username?.GetHashCode() ?? 0) + (Password?.GetHashCode() ?? 0);
        }
    }
}
