/*
 * Home page code-behind: it builds a HomePageViewModel from the add-in controller as the
 * DataContext before InitializeComponent, and refreshes the map list each time the map combo box
 * is pressed.
 */
using System.Windows.Controls;
using System.Windows.Input;
using ObdaLor.Core.Interfaces;
using ObdaLor.UI.ViewModels;

namespace ObdaLor.UI.Views
{
    /// <summary>
    /// Interaction logic for HomePageView.xaml
    /// </summary>
    public partial class HomePageView : UserControl
    {
        public HomePageView(IAddInController addinController)
        {
            DataContext = new HomePageViewModel(addinController);
            InitializeComponent();
        }

        private void MapComboBox_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            (DataContext as HomePageViewModel)?.UpdateMapList(false);
        }
    }
}
