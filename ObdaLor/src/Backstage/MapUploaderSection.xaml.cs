using System.Windows.Controls;
using System.Windows.Input;
using ObdaLor.Common.Utils;

namespace ObdaLor.Backstage
{
    /// <summary>
    /// Interaction logic for MapUploderSection.xaml
    /// </summary>
    public partial class MapUploaderSection : UserControl
    {
        /// <summary>
        /// Kept only so the About command can ask the add-in to show its dialog.
        /// </summary>
        private ObdaLorAddIn _addIn;

        public MapUploaderSection(ObdaLorAddIn addin)
        {
            _addIn = addin;
            InitializeComponent();
        }

        /// <summary>
        /// Static, so every instance of the section shares one command object per action; it is
        /// created once through CreateCommand.
        /// </summary>
        public static RoutedUICommand ShowAbout { get; } = CreateCommand("ShowAbout");

        public static RoutedUICommand ShowCopyright { get; } = CreateCommand("ShowCopyright");

        public static RoutedUICommand ShowHelp { get; } = CreateCommand("ShowHelp");

        public static RoutedUICommand ShowLog { get; } = CreateCommand("ShowLog");

        private void OnShowAboutExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            _addIn.ShowAboutDialog();
        }

        /// <summary>
        /// These commands are always available, and setting Handled stops the CanExecute query from
        /// routing further up the tree.
        /// </summary>
        private void CanShowAboutExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void OnShowCopyrightExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            PluginUtilities.LaunchCopyright();
        }

        private void CanShowCopyrightExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void OnShowHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            PluginUtilities.LaunchHelp();
        }

        private void CanShowHelpExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void OnShowLogExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            PluginUtilities.LaunchLog();
        }

        private void CanShowLogExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        /// <summary>
        /// The name doubles as the display text, and UserControl is registered as the owner type,
        /// so all four commands share that owner.
        /// </summary>
        private static RoutedUICommand CreateCommand(string cmdName)
        {
            return new RoutedUICommand(cmdName, cmdName, typeof(UserControl));
        }
    }
}
