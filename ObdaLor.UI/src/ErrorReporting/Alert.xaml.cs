/*
 * A WPF user control that shows an alert with title, error, suggestion and action text, where the
 * severity chooses the icon glyph, icon brush and background brush. The constructor sets the root
 * element's DataContext to the control itself, so the XAML binds to these properties. Severity
 * reaches UpdateColorAndIcon in two ways: through the CLR setter, or through the
 * dependency-property callback when a binding or SetValue changes it. Until Severity is assigned,
 * BackgroundColor stays null, while IconColor and IconGlyph keep their registered defaults.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.Common;

namespace ObdaLor.UI.ErrorReporting {
    /// <summary>
    /// Interaction logic for Alert.xaml
    /// </summary>
    public partial class Alert : UserControl, INotifyPropertyChanged {
        /// <summary>
        /// A single shared brush serves as the IconColor default and is reused by the fallback
        /// severity case, so both show the same instance.
        /// </summary>
        private static readonly SolidColorBrush _pbBlue500 = new SolidColorBrush(Color.FromArgb(255, 0, 114, 184));

        /// <summary>
        /// Defaults to 0, and unlike the other properties its setter raises no PropertyChanged.
        /// </summary>
        public static readonly DependencyProperty ThemeLayerIdProperty = DependencyProperty.Register("ThemeLayerId", typeof(int), typeof(Alert),
            new PropertyMetadata(0));

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(Alert));
        public static readonly DependencyProperty ErrorProperty = DependencyProperty.Register("Error", typeof(string), typeof(Alert));
        public static readonly DependencyProperty SuggestionProperty = DependencyProperty.Register("Suggestion", typeof(string), typeof(Alert));
        public static readonly DependencyProperty ActionProperty = DependencyProperty.Register("Action", typeof(string), typeof(Alert));

        /// <summary>
        /// A severity set through binding or SetValue skips the CLR setter, so the callback is what
        /// refreshes the brushes. It fires only on an actual change, so leaving the default
        /// Information never runs it.
        /// </summary>
        public static readonly DependencyProperty SeverityProperty = DependencyProperty.Register("Severity", typeof(ErrorSeverity), typeof(Alert),
            new PropertyMetadata(ErrorSeverity.Information, SeverityChangedCallback));

        public static readonly DependencyProperty IconColorProperty = DependencyProperty.Register("IconColor", typeof(SolidColorBrush), typeof(Alert),
            new PropertyMetadata(_pbBlue500));

        public static readonly DependencyProperty IconGlyphProperty = DependencyProperty.Register("IconGlyph", typeof(string), typeof(Alert),
            new PropertyMetadata("InfoCircle"));

        /// <summary>
        /// This is the backing field of a plain notifying property, not a dependency property, so
        /// it can't be a binding target.
        /// </summary>
        private SolidColorBrush _backgroundColor;

        public Alert() {
            InitializeComponent();
            ErrorMessageRootElement.DataContext = this;
        }

        /// <summary>
        /// Chains to the parameterless constructor so the visual tree and DataContext exist before
        /// the properties are filled. NextStep maps to Action.
        /// </summary>
        public Alert(MiProNotSupportedStatusInfo errorStatusInfo) : this() {
            ThemeLayerId = errorStatusInfo.ThemeLayerId;
            Title = errorStatusInfo.Title;
            Error = errorStatusInfo.Error;
            Suggestion = errorStatusInfo.Suggestion;
            Action = errorStatusInfo.NextStep;
            Severity = errorStatusInfo.Severity;
        }

        public int ThemeLayerId {
            get => (int) GetValue(ThemeLayerIdProperty);

            set => SetValue(ThemeLayerIdProperty, value);
        }

        public string Title {
            get => (string) GetValue(TitleProperty);

            set {
                // Each text setter raises PropertyChanged after SetValue. Assignments made by XAML
                // or bindings call SetValue directly and don't raise it.
                SetValue(TitleProperty, value);
                OnPropertyChanged();
            }
        }

        public string Error {
            get => (string) GetValue(ErrorProperty);

            set {
                SetValue(ErrorProperty, value);
                OnPropertyChanged();
            }
        }

        public string Suggestion {
            get => (string) GetValue(SuggestionProperty);

            set {
                SetValue(SuggestionProperty, value);
                OnPropertyChanged();
            }
        }

        public string Action {
            get => (string) GetValue(ActionProperty);

            set {
                SetValue(ActionProperty, value);
                OnPropertyChanged();
            }
        }

        public ErrorSeverity Severity {
            get => (ErrorSeverity) GetValue(SeverityProperty);

            set {
                SetValue(SeverityProperty, value);
                // Called directly as well as through the callback, so the brushes are set even
                // when the value is unchanged, e.g. assigning Information to a new alert.
                UpdateColorAndIcon(this, value);
                OnPropertyChanged();
            }
        }

        private static void SeverityChangedCallback(DependencyObject depObject, DependencyPropertyChangedEventArgs ea) {
            // The as-cast yields null for any object that isn't an Alert, and UpdateColorAndIcon
            // then does nothing.
            UpdateColorAndIcon(depObject as Alert, (ErrorSeverity) ea.NewValue);
        }

        /// <summary>
        /// Warning and the default case share the InfoCircle glyph and differ only in brushes,
        /// while Error uses ExclamationCircle. Any value other than Warning or Error, Information
        /// included, takes the default branch.
        /// </summary>
        private static void UpdateColorAndIcon(Alert alert, ErrorSeverity severity) {
            if (alert != null) {
                switch (severity) {
                    case ErrorSeverity.Warning:
                        alert.IconColor = new SolidColorBrush(Colors.Orange);
                        alert.IconGlyph = "InfoCircle";
                        alert.BackgroundColor =
                            new SolidColorBrush(Color.FromArgb(255, 252, 246, 242));
                        break;
                    case ErrorSeverity.Error:
                        alert.IconColor = new SolidColorBrush(Colors.Red);
                        alert.IconGlyph = "ExclamationCircle";
                        alert.BackgroundColor =
                            new SolidColorBrush(Color.FromArgb(255, 253, 242, 242));
                        break;
                    default:
                        alert.IconColor = _pbBlue500;
                        alert.IconGlyph = "InfoCircle";
                        alert.BackgroundColor =
                            new SolidColorBrush(Color.FromArgb(255, 244, 249, 253));
                        break;
                }
            }
        }

        public SolidColorBrush IconColor {
            get => (SolidColorBrush) GetValue(IconColorProperty);
            set {
                SetValue(IconColorProperty, value);
                OnPropertyChanged();
            }
        }

        public SolidColorBrush BackgroundColor {
            get => _backgroundColor;
            set {
                _backgroundColor = value;
                OnPropertyChanged();
            }
        }

        public string IconGlyph {
            get => (string) GetValue(IconGlyphProperty);
            set {
                SetValue(IconGlyphProperty, value);
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so the Title setter raises a
        /// change for Title.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
