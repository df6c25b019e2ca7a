using ObdaLor.Common.Properties;
using System.Collections.Generic;
using System.Linq;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource
{
    /// <summary>
    /// Repository utility class
    /// </summary>
    public class RepositoryUtilities
    {
        /// <summary>
        /// Gets the resource name from a path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetResourceName(string path)
        {
            // Without a slash the index is -1, so the whole path is returned. A trailing slash
            // gives an empty name.
            var index = path.LastIndexOf("/", System.StringComparison.InvariantCulture);
            return path.Substring(index + 1);
        }

        /// <summary>
        /// Creates a unique folder name thats not in the list of names.
        /// </summary>
        /// <param name="names"></param>
        /// <returns></returns>
        public static string GetUniqueFolderName(List<string> names)
        {
            // The plain name is tried first. After that, indexed names are tried from 1 upward
            // until one is free.
            string identifier = Resources.NewFolder;
            if (names == null) return identifier;
            if (!names.Contains(identifier)) return identifier;
            int id = 1;
            while (true)
            {
                var name = string.Format(Resources.NewFolderNameWithIndex, id);
                // List.Contains is case-sensitive, so a differently cased existing name does not
                // count as taken.
                if (!names.Contains(name)) return name;
                id++;
            }
        }
    }
}
