using System;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource
{
    /// <summary>
    /// Test to see if a name is a valid resource Name.
    /// </summary>
    public class ResourceNameValidator
    {
        /// <summary>
        /// These characters are rejected in resource names and are also replaced by
        /// ReplaceInvalidCharsWith.
        /// </summary>
        private char[] INVALID_RESOURCE_CHARACTERS = new char[] { '/', '\\', ':', '[', ']', '|', '*', '{', '}', '"', ',' };

        /// <summary>
        /// Is the resource name valid.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool IsResourceNameValid(string name)
        {
            // A null name throws NullReferenceException.
            return name.IndexOfAny(INVALID_RESOURCE_CHARACTERS) == -1;
        }
        
        /// <summary>
        /// A string  list of invalid characters.
        /// </summary>
        public string InvalidCharactersAsCommaSeparatedList
        {
            get
            {
                // This yields the characters separated by ", ", for example "/, \, :, [".
                return string.Join(", " ,INVALID_RESOURCE_CHARACTERS);
            }
        }

        /// <summary>
        /// Returns a string with the invalid characters replaced with the replaceChar.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="replaceChar"></param>
        /// <returns></returns>
        public string ReplaceInvalidCharsWith(string name, Char replaceChar = '_')
        {
            foreach (char inValidChar in INVALID_RESOURCE_CHARACTERS)
            {
                // Each invalid character is replaced one for one, so the length is kept. For
                // example, "a/b:c" becomes "a_b_c".
                name = name.Replace(inValidChar, replaceChar);
            }
            return name;
        }
    }
}
