/*
 * Holds one message about a feature that cannot be converted: a title, an error text, a
 * suggestion, a next step, a severity and a theme layer id. Every constructor funnels into
 * Construct, which formats the error text with up to three parameters. The two theme-layer
 * constructors assign ThemeLayerId after Construct has reset it to -1; all other constructors
 * leave -1.
 */
using ObdaLor.Common;
using ObdaLor.Common.Properties;

namespace ObdaLor.MiProInterOp.ObjectInfo.Layers
{
    public class MiProNotSupportedStatusInfo
    {
        /// <summary>
        /// With no parameters, the error text is kept as given without string.Format, so braces in
        /// it stay literal.
        /// </summary>
        public MiProNotSupportedStatusInfo(string title, string error, string suggestion, string nextStep, ErrorSeverity severity)
        {
            Construct(title, error, null, null, null, suggestion, nextStep, severity);
        }

        /// <summary>
        /// Only this overload gives severity a default, which is Warning.
        /// </summary>
        public MiProNotSupportedStatusInfo(string title, string error, string firstErrorParameter, string suggestion, string nextStep, ErrorSeverity severity = ErrorSeverity.Warning)
        {
            Construct(title, error, firstErrorParameter, null, null, suggestion, nextStep, severity);
        }

        public MiProNotSupportedStatusInfo(string title, string error, string firstErrorParameter, string secondErrorParameter, string suggestion, string nextStep, ErrorSeverity severity)
        {
            Construct(title, error, firstErrorParameter, secondErrorParameter, null, suggestion, nextStep, severity);
        }

        public MiProNotSupportedStatusInfo(string title, string error, string firstErrorParameter, string secondErrorParameter, string thirdErrorParameter, string suggestion, string nextStep, ErrorSeverity severity)
        {
            Construct(title, error, firstErrorParameter, secondErrorParameter, thirdErrorParameter, suggestion, nextStep, severity);
        }

        /// <summary>
        /// Same as the matching overload without themeLayerId, but it also records the theme layer
        /// id.
        /// </summary>
        public MiProNotSupportedStatusInfo(int themeLayerId, string title, string error, string firstErrorParameter, string secondErrorParameter, string suggestion, string nextStep, ErrorSeverity severity)
        {
            Construct(title, error, firstErrorParameter, secondErrorParameter, null, suggestion, nextStep, severity);
            ThemeLayerId = themeLayerId;
        }

        public MiProNotSupportedStatusInfo(int themeLayerId, string title, string error, string firstErrorParameter, string secondErrorParameter, string thirdErrorParameter, string suggestion, string nextStep, ErrorSeverity severity)
        {
            Construct(title, error, firstErrorParameter, secondErrorParameter, thirdErrorParameter, suggestion, nextStep, severity);
            ThemeLayerId = themeLayerId;
        }

        /// <summary>
        /// Formats using the highest non-null parameter and all the parameters before it. For
        /// example, with the second set and the third null, the error is formatted with two
        /// arguments, and a null first one is passed as null. When all three are null, nothing is
        /// formatted.
        /// </summary>
        private void Construct(string title, string error, string firstErrorParameter, string secondErrorParameter, string thirdErrorParameter, string suggestion, string nextStep, ErrorSeverity severity)
        {
            Title = title;
            Error = error;
            if (thirdErrorParameter != null)
                Error = string.Format(error, firstErrorParameter, secondErrorParameter, thirdErrorParameter);
            else if (secondErrorParameter != null)
                Error = string.Format(error, firstErrorParameter, secondErrorParameter);
            else if (firstErrorParameter != null)
                Error = string.Format(error, firstErrorParameter);
            Severity = severity;
            // This reset is why the theme-layer constructors must assign their id after calling
            // Construct.
            ThemeLayerId = -1;
            Suggestion = suggestion;
            NextStep = nextStep;
        }

        /// <summary>
        /// -1 unless a theme-layer constructor supplied an id.
        /// </summary>
        public int ThemeLayerId
        {
            get;
            private set;
        }

        public string Title { get; private set; }

        public string Error { get; private set; }

        public string Suggestion { get; private set; }

        public string NextStep { get; private set; }

        public ErrorSeverity Severity { get; private set; }
    }
}
