using ObdaLor.Common;

namespace ObdaLor.UI.Interfaces
{
    /// <summary>
    /// A page's view model whose alerts the main container shows.
    /// </summary>
    public interface IObdaLorViewModel
    {
        event ErrorOccurredEventHandler RaiseErrorEvent;

        AlertDetails AlertDetails { get; }
    }
}
