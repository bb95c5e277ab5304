using System.IO;
using System.Threading;

namespace SellaBexStandIn
{
    /// <summary>
    /// Stands in for SellaBex.exe (any mode): it only waits until the test stops it, or the process that started it
    /// (the test host) ends, or a minute has passed.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var parent = ParentId();
            for (int i = 0; i < 600 && ParentId() == parent; i++)
                Thread.Sleep(100);
        }

        // /proc/self/stat: "pid (comm) state ppid ..."
        private static string ParentId()
        {
            var stat = File.ReadAllText("/proc/self/stat");
            return stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1];
        }
    }
}
