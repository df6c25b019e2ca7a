using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ObdaLor.Common;
using ObdaLor.Common.Utils.Logging;
using ObdaLor.ResourceViewer.Models;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.UI.DataMatch;
using ObdaLor.UI.Models.Data;

namespace ObdaLor.UI.Utils
{
    /// <summary>
    /// Helper class which is handling the logic for finding and loading resources in the repository
    /// </summary>
    public class ResourcesHelper
    {
        //Retrieve the table corresponding to the name. This allows users to create a table reference if they filled the name manually 
        public static UiTableDataInfoContainer FindNamedTableReference(string name, List<UiTableDataInfoContainer> tablesCollection)
        {
            // Matching is exact and case-sensitive on OriginalServerTableAlias; returns null when
            // nothing matches, and throws if the list itself is null.
            return tablesCollection.FirstOrDefault(table => table.OriginalServerTableAlias == name);
        }

        //Check if a given named map exists in a folder
        public static bool IsNamedMapInFolder(string path, List<RepoItem> folderContents)
        {
            if (folderContents == null || string.IsNullOrEmpty(path)) return false;
            // Null entries are skipped, and only items of type Map count, so a table or layer at
            // the same path returns false.
            return folderContents.Any(content =>
                content != null && content.Type == ResourceType.NamedMapAndView && content.Path == path);
        }

        //Check if a given resource (table reference or layer) exists in a given folder
        public static bool IsResourceInFolder(string path, List<RepoItem> folderContents)
        {
            if (folderContents == null || string.IsNullOrEmpty(path)) return false;
            // Any item type counts here, so a map at the same path also returns true.
            return folderContents.Any(content => content != null && content.Path == path);
        }

        /// <summary>
        /// Returns false for a null list; unlike the checks above, a null entry in the list would
        /// throw.
        /// </summary>
        public static bool FolderHasNamedTables(List<RepoItem> folderContents)
        {
            if (folderContents == null)
            {
                return false;
            }
            else
            {
                return folderContents.Any(nr => nr.Type == ResourceType.NamedTable);
            }
        }

        //Autoselect a table to display for the user
        //It will first select the first table that is known not to exist on the server (TableExistsOnServer == false)
        //If not found, it will select the first table whose connection comes from the sample workspaces
        public static int FindIndexToSelect(ObservableCollection<TableConnectionDisplayModel> tablesCollection)
        {
            // Returns -1 when there is nothing to select, including a null collection.
            if (tablesCollection == null)
            {
                return -1;
            }

            for (int i = 0; i < tablesCollection.Count; i++)
            {
                // First pass wins: a table missing from the server is preferred over any
                // sample-workspace table, even one earlier in the list.
                if (tablesCollection[i].TableExistsOnServer == false)
                {
                    return i;
                }
            }

            for (int i = 0; i < tablesCollection.Count; i++)
            {
                if (ViewHelper.IsConnectionFromSamples(tablesCollection[i].ServerConnection))
                {
                    return i;
                }
            }

            // An empty collection, or one with only existing non-sample tables, also yields -1.
            return -1;
        }

        //Returns a list of all connections that contain at least one named table
        public static List<string> NamedConnectionsAsList(ObservableCollection<TableConnectionDisplayModel> tablesCollection)
        {
            List<string> connectionsList = new List<string>();
            if(tablesCollection != null)
            {
                foreach (var table in tablesCollection)
                {
                    if (table.NamedTableExistsOnServer)
                    {
                        // Keeps each connection once, in first-seen order; the comparison is exact
                        // and case-sensitive.
                        if (!connectionsList.Contains(table.ServerConnection))
                        {
                            connectionsList.Add(table.ServerConnection);
                        }
                    }
                }
            }
            return connectionsList;
        }

        //Check if a given layer can be uploaded
        public static bool CanUpload(ObservableCollection<TableConnectionDisplayModel> tablesCollection)
        {
            if (tablesCollection != null)
            {
                // Upload needs at least one table present on the server and at least one not
                // excluded by the user; an empty collection fails the first test and returns
                // false.
                if (tablesCollection.All(t => t.TableExistsOnServer == false))
                {
                    return false;
                }
                return !tablesCollection.All(t => t.UserExcluded);
            }
            return false;
        }
    }
}
