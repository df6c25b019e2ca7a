// A plain stand-in for the host's events API, not the host: events here fire only when a test raises them.
using System;
using MapInfo.Types;

namespace MapInfo.Events
{
    public interface IMapInfoEvents
    {
        event EventHandler<IWindowInfo> WindowCreated;
        event EventHandler<IWindowInfo> WindowClosed;
        event EventHandler<KeyBoardEventArgs> KeyPressed;
    }

    public static class MapInfoEvents
    {
        /// <summary>
        /// The in-memory host's own events object, so a test can raise what the add-in listens to.
        /// </summary>
        public static IMapInfoEvents InitializeEvents(IMapInfoPro mapInfoApplication)
        {
            return (mapInfoApplication as InMemoryMapInfoPro)?.Events ?? new MapInfoEventSource();
        }
    }

    public class MapInfoEventSource : IMapInfoEvents
    {
        public event EventHandler<IWindowInfo> WindowCreated;
        public event EventHandler<IWindowInfo> WindowClosed;
        public event EventHandler<KeyBoardEventArgs> KeyPressed;

        public void RaiseWindowCreated(IWindowInfo window) => WindowCreated?.Invoke(this, window);
        public void RaiseWindowClosed(IWindowInfo window) => WindowClosed?.Invoke(this, window);
        public void RaiseKeyPressed(KeyBoardEventArgs e) => KeyPressed?.Invoke(this, e);
    }
}
