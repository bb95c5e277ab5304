// Stand-in for the device-management server: console entry that serves ManagementServerStub on a loopback prefix until Ctrl-C.
using System;
using System.Threading;

namespace ManagementServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : ManagementServerStub.DefaultPrefix;
            var stopped = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stopped.Set(); };
            using (var server = new ManagementServerStub())
            {
                server.Start(prefix);
                Console.WriteLine("management server stand-in listening on " + server.Prefix + " (Ctrl-C stops it)");
                stopped.WaitOne();
            }
            return 0;
        }
    }
}
