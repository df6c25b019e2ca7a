// Small stand-in replacement of the map server for tests and the example; not the real server.
// Usage: mono SpectrumServer.exe <port> <seed.json>; runs until Enter or Ctrl+C.
using System;
using System.Threading;

namespace SpectrumServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono SpectrumServer.exe <port> <seed.json>");
                return 2;
            }
            using (var server = new Server(args[1]))
            {
                server.Start(port);
                Console.WriteLine("Listening on {0} (Enter or Ctrl+C stops)", server.BaseUrl);
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                // Without a console (stdin closed) ReadLine gives null at once; then only Ctrl+C or a signal stops it.
                new Thread(() => { if (Console.ReadLine() != null) stop.Set(); }) { IsBackground = true }.Start();
                stop.WaitOne();
            }
            return 0;
        }
    }
}
