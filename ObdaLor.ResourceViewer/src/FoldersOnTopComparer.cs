/*
 * Orders RepoItems with folders before every other type, and by Name within each group using the
 * current UI culture. For example, a folder "b" sorts before a file "a" (-1), while two files "a"
 * and "b" compare by name.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using ObdaLor.ResourceViewer.Models;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.ResourceViewer
{
    public class FoldersOnTopComparer : IComparer<RepoItem>
    {
        public int Compare(RepoItem x, RepoItem y)
        {
            if (x != null && y != null)
            {
                if ((x.Type == ResourceType.Folder && y.Type == ResourceType.Folder) || (x.Type != ResourceType.Folder && y.Type != ResourceType.Folder))
                {
                    return string.Compare(x.Name, y.Name, Thread.CurrentThread.CurrentUICulture, CompareOptions.None);
                }

                if (x.Type == ResourceType.Folder)
                {
                    return -1;
                }

                if (y.Type == ResourceType.Folder)
                {
                    return 1;
                }
            }

            // Reached only when x or y is null, and then the result is 1.
            return 1;
        }
    }
}
