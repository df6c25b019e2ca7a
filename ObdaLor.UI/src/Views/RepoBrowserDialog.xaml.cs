/*
 * A dialog for choosing a repository item from a tree, optionally limited to a list of resource
 * types and shown under a title given by the caller. The tree is set up with the add-in controller
 * and the same type list. Each selection change updates SelectedItem only when the node is a
 * RepoItem of an allowed type, or any RepoItem when the list is null. A double-click on the
 * selected node or OK closes with DialogResult true, Cancel sets false, and Escape closes without
 * a result. The double-click handler is removed while the window closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ObdaLor.Core.Interfaces;
using ObdaLor.ResourceViewer;
using ObdaLor.ResourceViewer.Models;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;

namespace ObdaLor.UI.Views
{
    /// <summary>
    /// Interaction logic for RepoBrowserDialog.xaml
    /// </summary>
    public partial class RepoBrowserDialog
    {
        private List<ResourceType> _resourceTypes;

        /// <summary>
        /// Holds the last accepted selection. A node of a disallowed type leaves the earlier item
        /// in place, so this can differ from the tree's current node.
        /// </summary>
        public RepoItem SelectedItem { get; private set; }

        public RepoBrowserDialog(IAddInController addInController, List<ResourceType> resourceTypes, string title)
        {
            _resourceTypes = resourceTypes;
            InitializeComponent();
            // The title is set after InitializeComponent, so it replaces any title given in the
            // XAML.
            Title = title;
            RepoTreeView.SetAddInController(addInController, resourceTypes);
            RepoTreeView.OnItemDoubleClick += RepoTreeView_OnItemDoubleClick;
        }

        private void RepoTreeView_OnItemDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (sender is TreeViewItem item)
            {
                if (item.IsSelected)
                {
                    //Continue when the User double clicks a repo node
                    DialogResult = true;
                    Close();
                }
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Detaching means the tree's event no longer references this dialog's handler after it
            // closes.
            RepoTreeView.OnItemDoubleClick -= RepoTreeView_OnItemDoubleClick;
        }

        private void RepoTreeView_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            RepoItem selectedRepoItem = RepoTreeView.SelectedItem as RepoItem;
            if (selectedRepoItem != null)
            {
                // A null list means no filter. An empty list accepts nothing, so SelectedItem
                // stays null. With types [A], selecting an item of type A and then one of type B
                // leaves the A item selected.
                if (_resourceTypes != null)
                {
                    if (_resourceTypes.Contains(selectedRepoItem.Type))
                    {
                        SelectedItem = selectedRepoItem;
                    }
                }
                else
                {
                    SelectedItem = selectedRepoItem;
                }
            }
        }
        
        //Allows the dialog to be closed with the ESC key
        private void RepoBrowserDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes without setting DialogResult, so a modal ShowDialog reports false.
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

    }

   
}
