/*
 * Shows the errors raised while creating a map's layers. The constructor passes the error
 * dictionary and layer count to a view model, which builds its collection before becoming the
 * DataContext. Picking a layer in the list copies that layer's ErrorAlert into the view model's
 * SelectedLayerError. While the list box's Tag is null, a selection change also hooks the
 * container generator. Once containers exist, that hook removes itself and queues keyboard focus
 * onto the selected item's container.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using ObdaLor.Core.Interfaces;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.UI.Models;
using ObdaLor.UI.ViewModels;

namespace ObdaLor.UI.Views
{
    /// <summary>
    /// Interaction logic for CreateMapErrorDisplayView.xaml
    /// </summary>
    public partial class CreateMapErrorDisplayView
    {
        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="addincontroller">The addIn controller interface</param>
        /// <param name="mapperErrorInfo">The layer creation error info</param>
        /// <param name="layerCount">The total number of layers in the map</param>
        public CreateMapErrorDisplayView(IAddInController addincontroller, Dictionary<MiProLayerInfo, List<MiProNotSupportedStatusInfo>> mapperErrorInfo, int layerCount)
        {
            InitializeComponent();
            var viewModel = new CreateMapErrorDisplayViewModel(addincontroller);
            viewModel.BuildErrorCollection(mapperErrorInfo, layerCount);

            // Assigned after BuildErrorCollection, so bindings first see the filled error
            // collection.
            DataContext = viewModel;
        }

        private void LayerListView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = DataContext as CreateMapErrorDisplayViewModel;

            if (LayerListBox.Tag == null) {
                LayerListBox.ItemContainerGenerator.StatusChanged += OnGeneratorStatusChanged;
            }

            // Only the first added item is used. A change with no added items, such as a cleared
            // selection, leaves SelectedLayerError as it was.
            if (viewModel != null && e.AddedItems.Count > 0) {
                var item = e.AddedItems[0] as LayerErrorModel;

                if (item != null) {
                    viewModel.SelectedLayerError = item.ErrorAlert;
                }
            }
        }


        private void OnGeneratorStatusChanged(object sender, EventArgs e)
        {
            var generator = sender as ItemContainerGenerator;

            if (generator?.Status == GeneratorStatus.ContainersGenerated) {
                LayerListBox.ItemContainerGenerator.StatusChanged -= OnGeneratorStatusChanged;
                // Focus is queued at Input priority rather than set inside the generator event
                // itself.
                Dispatcher.BeginInvoke(DispatcherPriority.Input, (Action)HighlightDelayed);
            }
        }

        private void HighlightDelayed()
        {
            // When no ListBoxItem exists for the selected index, the cast gives null and no focus
            // is set.
            var item = LayerListBox.ItemContainerGenerator.ContainerFromIndex(LayerListBox.SelectedIndex) as ListBoxItem;
            item?.Focus();
        }
    }
}
