using System;
using System.Collections.Generic;
using System.Linq;

namespace ObdaLor.Common.Utils
{
    /// <summary>
    /// Text and repository path helpers.
    /// </summary>
    public class StringUtilities
    {
        /// <summary>
        /// The text inside the first pair of double quotes of a line, or null when there is none.
        /// </summary>
        public static string GetStringBetweenQuotes(string line)
        {
            int start = line.IndexOf('"');
            int end = start < 0 ? -1 : line.IndexOf('"', start + 1);
            return end < 0 ? null : line.Substring(start + 1, end - start - 1);
        }

        /// <summary>
        /// The last item of a path: "/a/b/conn" gives "conn".
        /// </summary>
        public static string GetLastPathItem(string path, string separator)
        {
            if (string.IsNullOrEmpty(path))
                return path;
            string trimmed = path.TrimEnd(separator.ToCharArray());
            int index = trimmed.LastIndexOf(separator, StringComparison.Ordinal);
            return index < 0 ? trimmed : trimmed.Substring(index + separator.Length);
        }

        /// <summary>
        /// Drops count items from the end of a path and keeps the trailing separator, so
        /// "/a/b/c" less one item gives "/a/b/".
        /// </summary>
        public static string RemovePathItemsFromEnd(string path, string separator, int count)
        {
            string result = path;
            for (int i = 0; i < count; i++)
            {
                string trimmed = result.TrimEnd(separator.ToCharArray());
                int index = trimmed.LastIndexOf(separator, StringComparison.Ordinal);
                result = index < 0 ? "" : trimmed.Substring(0, index + separator.Length);
            }
            return result;
        }

        /// <summary>
        /// The name itself when it is not in the list (compared ignoring case), else the name with
        /// a number appended, counting up from digit: "Roads" gives "Roads1", "Roads2"...
        /// </summary>
        public static string RenameUntilUnique(string name, int digit, List<string> existing)
        {
            string candidate = name;
            while (existing.Contains(candidate, StringComparer.CurrentCultureIgnoreCase))
            {
                candidate = name + digit++;
            }
            return candidate;
        }

        /// <summary>
        /// The enum member named by value, or null when value names none.
        /// </summary>
        public static T? ResolveEnum<T>(string value, bool ignoreCase) where T : struct
        {
            return Enum.TryParse(value, ignoreCase, out T result) ? result : (T?)null;
        }

        public string TrimTrailingSlash(string value)
        {
            return value?.TrimEnd('/');
        }
    }
}
