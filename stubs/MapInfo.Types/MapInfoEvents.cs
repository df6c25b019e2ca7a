// A plain stand-in for the host's events API, not the host: no events fire here.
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
        public static IMapInfoEvents InitializeEvents(IMapInfoPro mapInfoApplication)
        {
            return new MapInfoEventSource();
        }
    }

    public class MapInfoEventSource : IMapInfoEvents
    {
        public event EventHandler<IWindowInfo> WindowCreated;
        public event EventHandler<IWindowInfo> WindowClosed;
        public event EventHandler<KeyBoardEventArgs> KeyPressed;
    }
}
