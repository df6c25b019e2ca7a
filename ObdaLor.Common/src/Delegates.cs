/*
 * Declares the error severity levels and the delegate signatures for error-clearing, error and
 * connection-change events.
 */
namespace ObdaLor.Common
{
    public enum ErrorSeverity { Information, Warning, Error };

    public delegate void ClearErrorEventHandler();
    public delegate void ErrorOccurredEventHandler(object sender);
    public delegate void ConnectedEventHandler(object source, bool connected);
}
