using System.Threading;

namespace valrerel.common.windows.SingleInstance
{
    /// <summary>
    /// One running instance per lock group, held by a named mutex for the life of the process.
    /// </summary>
    public static class SingleInstance
    {
        private static readonly object locker = new object();
        private static readonly System.Collections.Generic.Dictionary<string, Mutex> held =
            new System.Collections.Generic.Dictionary<string, Mutex>();

        /// <summary>
        /// True when this process now holds the group (first instance), false when another
        /// instance does. global names the mutex across all sessions ("Global\"), otherwise within
        /// this session ("Local\").
        /// </summary>
        public static bool Start(string lockGroupName, bool global = true)
        {
            var name = (global ? @"Global\" : @"Local\") + lockGroupName;
            lock (locker)
            {
                if (held.ContainsKey(name))
                {
                    return true;
                }
                bool createdNew;
                var mutex = new Mutex(true, name, out createdNew);
                if (!createdNew)
                {
                    mutex.Dispose();
                    return false;
                }
                held[name] = mutex;
                return true;
            }
        }
    }
}
