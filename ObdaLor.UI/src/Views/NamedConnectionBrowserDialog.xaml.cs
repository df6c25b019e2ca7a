/*
 * A dialog that lists the named connections fetched from the server and returns the user's choice.
 * The constructor blocks on the fetch before loading the XAML and then binds to itself, so
 * ServerNamedConnections is already filled when the bindings first read it. Selecting a
 * NamedConnection stores it in SelectedConnection. Double-clicking the selected item or pressing
 * OK closes with DialogResult true, Cancel with false, and Escape closes without setting it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ObdaLor.Core.Interfaces;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

namespace ObdaLor.UI.Views
{
    /// <summary>
    /// Interaction logic for NamedConnectionBrowserDialog.xaml
    /// </summary>
    public partial class NamedConnectionBrowserDialog
    {
        /// <summary>
        /// The empty list is replaced in the constructor by the fetched result.
        /// </summary>
        private List<NamedConnection> _serverNamedConnections = new List<NamedConnection>();

        public NamedConnectionBrowserDialog(IAddInController addInController)
        {
            var getNamedConnectionsTask = addInController.NamedResourceHelper.GetNamedConnectionsFromServer();
            // Wait blocks the calling thread until the fetch finishes. A faulted task throws an
            // AggregateException here, so the dialog is not constructed.
            getNamedConnectionsTask.Wait();
            _serverNamedConnections = getNamedConnectionsTask.Result;
            
            InitializeComponent();
            
            DataContext = this;
        }

        public List<NamedConnection> ServerNamedConnections => _serverNamedConnections;

        public NamedConnection SelectedConnection { get; private set; }
        
        //Allows the dialog to be closed with the ESC key
        private void NamedConnectionBrowserDialog_KeyDown(object sender, KeyEventArgs e)
        {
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
        
        private void ConnectionsList_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection, or one that is not a NamedConnection, keeps the previous
            // SelectedConnection.
            if (ConnectionsList.SelectedItem is NamedConnection item)
            {
                SelectedConnection = item;
            }
        }
        
        private void ListBoxItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (sender is ListBoxItem item)
            {
                // Only a double-click on the selected item confirms the dialog.
                if (item.IsSelected)
                {
                    //Continue when the User double clicks a server node
                    DialogResult = true;
                    Close();
                }
            }
        }
       

    }

   
}
