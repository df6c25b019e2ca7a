/*
 * Lists the map layers that need a work-around. The view model takes the controller and mapper
 * info and builds its collection from the map's WorkAroundLayerInfos. It is then set as
 * DataContext before InitializeComponent runs. Selecting layers copies an ErrorAlert into
 * SelectedLayerError. A generator hook that removes itself moves keyboard focus to the selected
 * item's container once containers are generated.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using ObdaLor.Core.Interfaces;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.MiProInterOp.ObjectInfo.Maps;
using ObdaLor.UI.Models;

using ObdaLor.UI.ViewModels;

namespace ObdaLor.UI.Views
{
    /// <summary>
    /// Interaction logic for CreateMapWorkAroundView.xaml
    /// </summary>
    public partial class CreateMapWorkAroundView
    {
        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="addinController">The addIn controller interface</param>
        /// <param name="mapperInfo">The map creation info</param>
        public CreateMapWorkAroundView(IAddInController addinController, MiProMapperInfo mapperInfo)
        { 
            var viewModel = new CreateMapWorkAroundViewModel(addinController, mapperInfo);
            viewModel.BuildErrorCollection(mapperInfo.ErrorsInMap.WorkAroundLayerInfos);

            // Set before InitializeComponent, so bindings created from the XAML find a DataContext
            // that already holds the built collection.
            DataContext = viewModel;
            InitializeComponent();
        }

        private void LayerListView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = DataContext as CreateMapWorkAroundViewModel;

            if (LayerListBox.Tag == null) {
                LayerListBox.ItemContainerGenerator.StatusChanged += OnGeneratorStatusChanged;
            }

            if (viewModel != null) {
                // Every added item is visited, so when several LayerErrorModel items are added at
                // once, the last one's ErrorAlert is the one that remains.
                foreach (var item in e.AddedItems)
                {
                    var model = item as LayerErrorModel;
                    if (model != null) {
                        viewModel.SelectedLayerError = model.ErrorAlert;
                    }
                }
            }
        }


        private void OnGeneratorStatusChanged(object sender, EventArgs e)
        {
            var generator = sender as ItemContainerGenerator;

            if (generator?.Status == GeneratorStatus.ContainersGenerated) {
                // The handler removes itself here, so later status changes do not queue the focus
                // step again.
                LayerListBox.ItemContainerGenerator.StatusChanged -= OnGeneratorStatusChanged;
                Dispatcher.BeginInvoke(DispatcherPriority.Input, (Action)HighlightDelayed);
            }
        }

        private void HighlightDelayed()
        {
            var item = LayerListBox.ItemContainerGenerator.ContainerFromIndex(LayerListBox.SelectedIndex) as ListBoxItem;
            item?.Focus();
        }
    }
}
