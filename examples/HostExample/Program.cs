using System;
using MapInfo.Types;
using ObdaLor;

namespace HostExample
{
    /// <summary>
    /// The host's part and no more: the host stand-in loads the add-in, passes on one command URI
    /// as its MapBasic callers do, prints the result they would read, and unloads the add-in.
    /// Usage: HostExample [commandUri], for example getConnectionConfig.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            var host = new InMemoryMapInfoPro();
            var addIn = new ObdaLorAddIn();
            addIn.Initialize(host, "ObdaLor.mbx");
            if (args.Length > 0)
            {
                addIn.ProcessCommandUri(args[0]);
                Console.WriteLine(host.MapBasicApplication.GetGlobalVariable("CommandUriResult").Value);
            }
            addIn.Unload();
        }
    }
}
