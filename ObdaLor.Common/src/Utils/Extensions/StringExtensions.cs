using System;

namespace ObdaLor.Common.Utils.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Whether value occurs in source, compared as comparison says.
        /// </summary>
        public static bool Contains(this string source, string value, StringComparison comparison)
        {
            return source.IndexOf(value, comparison) >= 0;
        }
    }
}
