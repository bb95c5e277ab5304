/*
 * Hosts the CLI proxy WCF service on a named pipe through one shared manager. Instance creates the
 * manager under a lock, checking before and after taking it so that later reads skip the lock.
 * Start builds the server, attaches console logging to its open and close events, and opens it on
 * a separate background thread. Start returns before the open has finished.
 */
using System;
using Evsazo.Agent.BL.CliProxy;
using WcfIpcLib.Server;

namespace Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc
{
    class CliProxyWcfIpcServerManager
    {
        /// <summary>
        /// Internal setter, so code in the assembly can replace the instance; Instance builds a new
        /// one only when this is null.
        /// </summary>
        internal static CliProxyWcfIpcServerManager SingletonContext { get; set; }
        private static readonly Object UserProxyWcfIpcServerManagerSingletonLocker = new Object();
        public WcfIpcServer<CliProxyServiceContract, ICliProxyServiceContract> wcfIpcServer;

        public static CliProxyWcfIpcServerManager Instance
        {
            get
            {
                if (SingletonContext == null)
                {
                    lock (UserProxyWcfIpcServerManagerSingletonLocker)
                    {
                        if (SingletonContext == null)
                        {
                            SingletonContext = new CliProxyWcfIpcServerManager();
                        }
                    }
                }
                return SingletonContext;
            }
        }

        public void Start()
        {
            // Each call creates a new server for the same address and overwrites the field.
            wcfIpcServer = new WcfIpcServer<CliProxyServiceContract, ICliProxyServiceContract>("net.pipe://localhost/CliServer");
            wcfIpcServer.ServerOpened += WcfIpcServer_ServerOpened;
            wcfIpcServer.ServerClosed += WcfIpcServer_ServerClosed;
            // not the thread pool: opening leaves an ambient transaction on its thread under Mono
            var server = wcfIpcServer;
            // A background thread does not keep the process alive if the open is still running at
            // exit.
            new System.Threading.Thread(() =>
            {
                try
                {
                    server.Open();
                }
                catch (Exception ex)
                {
                    // A failed open is only written to the console; the wcfIpcServer field still
                    // holds the unopened server.
                    Console.WriteLine("server failed to open: " + ex.Message);
                }
            }) { IsBackground = true }.Start();
        }

        private static void WcfIpcServer_ServerClosed(object sender, EventArgs e)
        {
            Console.WriteLine("server closed!");
        }

        private static void WcfIpcServer_ServerOpened(object sender, EventArgs e)
        {
            Console.WriteLine("server opened!");
        }
    }
}
