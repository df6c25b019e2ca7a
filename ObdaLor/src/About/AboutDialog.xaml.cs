/*
 * Shows an About dialog that fills its labels from the product and file versions passed in and
 * from shared string resources. It also builds a small two-paragraph document for the content
 * area. Closing the dialog also closes a MapInfo Pro window when an id has been stored.
 */
using System.Diagnostics;
using System.Windows;
using MapInfo.Types;
using ObdaLor.Common.Properties;
using ObdaLor.Common.Utils;
using System.Windows.Documents;

namespace ObdaLor.About
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutDialog : Window
    {
        private readonly IMapInfoPro _miPro;

        public AboutDialog(IMapInfoPro miPro, FileVersionInfo fileVersionInfo)
        {
            InitializeComponent();
            _miPro = miPro;

            // Each resource string is a format pattern, so the version text is inserted into it
            // rather than appended.
            ProductNameLabel.Text = string.Format(ObdaLor.Common.Properties.Resources.ApplicationNameAndVersion, fileVersionInfo.ProductVersion);
            BuildLabel.Text = string.Format(ObdaLor.Common.Properties.Resources.BuildVersion, fileVersionInfo.FileVersion);
            CopyrightLabel.Text = ObdaLor.Common.Properties.Resources.CopyrightStatement;

            // The content area needs a FlowDocument, so each resource string is wrapped in its own
            // Paragraph and Run.
            var flowDoc = new FlowDocument();
            flowDoc.Blocks.Add(new Paragraph(new Run(ObdaLor.Common.Properties.Resources.ApplicationDescription)));
            flowDoc.Blocks.Add(new Paragraph(new Run(ObdaLor.Common.Properties.Resources.CopyrightStatementThirdPartyLibs)));

            AboutContentLabel.Document = flowDoc;
        }

        private int _windowId = -1;

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            // A value of -1 means no host window id is stored, so only the dialog itself closes; a
            // null lookup result is skipped.
            if (_windowId != -1)
            {
                var window = _miPro.Windows.FromId(_windowId);
                window?.Close();
            }
            Close();
        }
    }
}
