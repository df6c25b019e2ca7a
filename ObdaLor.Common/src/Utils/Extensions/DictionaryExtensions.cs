using System.Collections.Generic;

namespace ObdaLor.Common.Utils.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Adds or replaces each entry of source in target.
        /// </summary>
        public static void AddRange<TKey, TValue>(this Dictionary<TKey, TValue> target, IDictionary<TKey, TValue> source)
        {
            foreach (KeyValuePair<TKey, TValue> pair in source)
            {
                target[pair.Key] = pair.Value;
            }
        }
    }
}
