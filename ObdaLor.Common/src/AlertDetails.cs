namespace ObdaLor.Common
{
    /// <summary>
    /// A title, its message lines and a severity, shown by the Alert control.
    /// </summary>
    public class AlertDetails
    {
        public AlertDetails(string title, string[] messages, ErrorSeverity severity)
        {
            Title = title;
            Messages = messages;
            Severity = severity;
        }

        public string Title { get; }

        public string[] Messages { get; }

        public ErrorSeverity Severity { get; }
    }
}
