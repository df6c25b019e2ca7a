/*
 * Builds links into the spatial server manager's named-resource view by appending a
 * percent-encoded repository path to a server address.
 */
using System;
using System.Linq;
using System.Text;

namespace ObdaLor.SpectrumSpatialInterop.Utilities
{
    public class UrlUtilities
    {
        private const string SM_URL = "/SpatialServerManager/#/namedResources/repository/view";
        public static string UrlEncode(string unencodedName)
        {
            // Null or empty names come back unchanged; otherwise outer spaces and slashes are
            // trimmed and each segment escaped, e.g. " /My Maps/a b/" becomes "/My%20Maps/a%20b".
            if (!string.IsNullOrEmpty(unencodedName))
            {
                // C# Uri.EscapeDataString escapes spaces to %20 which is what we want
                string[] pathParts = unencodedName.Trim(" /".ToCharArray()).Split("/".ToCharArray());
                StringBuilder encodedNameBuilder = new StringBuilder();

                foreach (var path in pathParts)
                {
                    encodedNameBuilder.Append("/");
                    encodedNameBuilder.Append(Uri.EscapeDataString(path));
                }

                return encodedNameBuilder.ToString();
            }
            return unencodedName;
        }

        public static string BuildUrlForSm(string name, string server)
        {
            return server + SM_URL + UrlEncode(name);
        }

    }
}
