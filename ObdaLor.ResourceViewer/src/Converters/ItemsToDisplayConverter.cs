/*
 * A WPF multi-value converter that filters a folder's child items before a tree view shows them.
 * values[0] is the child collection, values[1] a flag that turns filtering off when it is true,
 * and values[2] an optional list of resource types to keep. Folders always pass the filter. A
 * placeholder child is kept so that a collapsed folder still shows its expander.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;
using ObdaLor.ResourceViewer.Models;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.ResourceViewer.Converters
{
    public class ItemsToDisplayConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-bool flag counts as false, so filtering applies. When filtering is
            // off, or values[0] is not an ObservableCollection<RepoItem>, values[0] is returned
            // unchanged.
            if (!((values[1] as bool?) ?? false))
            {
                var children = values[0] as ObservableCollection<RepoItem>;
                if (children != null)
                {
                    var resourceTypes = values[2] as List<ResourceType>;
               
                    var collection = new ObservableCollection<RepoItem>();
                    foreach (var item in children)
                    {
                        // If a type list is given, folders plus the listed types are kept. Without
                        // one, only folders and named maps are kept.
                        if (resourceTypes != null)
                        {
                            if (IsSameRepoType(item, resourceTypes))
                            {
                                collection.Add(item);
                            }
                        }
                        else if (IsFolderOrMap(item))
                        {
                            collection.Add(item);
                        }
                    }

                    // Example: a collapsed folder whose only child is a TableItem, with no type
                    // list, filters to an empty collection and gets one fresh RepoItem back.
                    if (collection.Count == 0 && children.Count > 0)
                    {
                        // If all those items were removed from display
                        // then there's a fake child placeholder we need to make
                        // sure that it still gets added and if the parent
                        // isn't expanded
                        if (children[0].Parent != null && children[0].Parent.IsExpanded == false)
                        {
                            collection.Add(new RepoItem());
                        }
                    }

                    return collection;
                }
            }

            return values[0];
        }

        private bool IsFolderOrMap(RepoItem repoItem)
        {
            return repoItem.Type == ResourceType.Folder || repoItem.Type == ResourceType.NamedMapAndView;
        }

        private bool IsSameRepoType(RepoItem repoItem, List<ResourceType> resourceTypes)
        {
            return repoItem.Type == ResourceType.Folder || resourceTypes.Contains(repoItem.Type);
        }

        /// <summary>
        /// The binding can only run one way, because this throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
