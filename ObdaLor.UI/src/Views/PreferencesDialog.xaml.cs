/*
 * A dialog for editing application preferences through a view model built from the given
 * configuration. OK persists the view model's changes before closing, while Cancel and Escape
 * close without persisting. It can open on a chosen tab, given either as a raw index or as a
 * PreferenceActiveView value whose members equal the tab indexes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ObdaLor.Common.Config;
using ObdaLor.UI.ViewModels;

namespace ObdaLor.UI.Views
{
    /// <summary>
    /// Interaction logic for PreferencesDialog.xaml
    /// </summary>
    public partial class PreferencesDialog
    {
        public const int ServersTabIndex = 0;
        public const int MapTabIndex = 1;

        /// <summary>
        /// The tab to open on; each value is that tab's index.
        /// </summary>
        public enum PreferenceActiveView
        {
            ServersView = ServersTabIndex,
            MapView = MapTabIndex
        }

        readonly PreferencesDialogViewModel _preferencesDialogViewModel;
        
        public PreferencesDialog(ApplicationConfig appConfig, int tabIndex = ServersTabIndex)
        {
            _preferencesDialogViewModel = new PreferencesDialogViewModel(appConfig);
            // The DataContext is set before InitializeComponent, so bindings resolve against the
            // view model while the XAML loads.
            DataContext = _preferencesDialogViewModel;
            InitializeComponent();

            // The servers tab, index 0, is left to the XAML default. Any other index, such as 1
            // for the map tab, is applied after InitializeComponent, once TabControl exists.
            if(tabIndex!= ServersTabIndex)
            {
                TabControl.SelectedIndex = tabIndex;
            }
        }

        /// <summary>
        /// Casts the enum to its tab index, so MapView opens on index 1.
        /// </summary>
        public PreferencesDialog(ApplicationConfig appConfig, PreferenceActiveView activeView) : this(appConfig, (int)activeView)
        {
        }


        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            _preferencesDialogViewModel.PersistPreferences();
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        //Allows the dialog to be closed with the ESC key
        private void PreferencesDialog_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
    }
}
