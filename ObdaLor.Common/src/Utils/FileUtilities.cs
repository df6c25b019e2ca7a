using System.IO;

namespace ObdaLor.Common.Utils
{
    public static class FileUtilities
    {
        /// <summary>
        /// The folder levels above path: one level gives the folder that holds path.
        /// </summary>
        public static string GetParentDirectory(string path, int levels)
        {
            string result = path;
            for (int i = 0; i < levels && result != null; i++)
            {
                result = Path.GetDirectoryName(result);
            }
            return result;
        }
    }
}
