using System;
using log4net;
using WcfIpcLib.Server;

namespace Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc
{
    /// <summary>
    /// Hosts the user-proxy contract on net.pipe://localhost/ServerEvsazo (a program's appSettings may
    /// map it to net.tcp) and hands out the connected proxies' callbacks.
    /// </summary>
    public class UserProxyWcfIpcServerManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(UserProxyWcfIpcServerManager));

        public static readonly string URL = "net.pipe://localhost/ServerEvsazo";

        internal static UserProxyWcfIpcServerManager SingletonContext { get; set; }
        private static readonly object UserProxyWcfIpcServerManagerSingletonLocker = new object();

        public static UserProxyWcfIpcServerManager Instance
        {
            get
            {
                if (SingletonContext == null)
                {
                    lock (UserProxyWcfIpcServerManagerSingletonLocker)
                    {
                        if (SingletonContext == null)
                        {
                            SingletonContext = new UserProxyWcfIpcServerManager();
                        }
                    }
                }

                return SingletonContext;
            }
        }

        public WcfIpcServer<UserProxyServiceContract, IUserProxyServiceContract> WcfIpcServer;

        /// <summary>
        /// Raised with the connection name when a proxy registers (e.g. to replay what waited for it).
        /// </summary>
        public event EventHandler<string> ClientConnected;

        /// <summary>
        /// Opens the server and returns once it is open (a failure to open is thrown).
        /// </summary>
        public void Start()
        {
            WcfIpcServer = new WcfIpcServer<UserProxyServiceContract, IUserProxyServiceContract>(URL);
            WcfIpcServer.ServerOpened += (s, e) => log.Info($"Wcf Server opened => \"{URL}\"");
            WcfIpcServer.ServerClosed += (s, e) => log.Info($"Wcf Server closed => \"{URL}\"");
            WcfIpcServer.ServerFaulted += (s, e) => log.Info($"Wcf Server Faulted => \"{URL}\"");
            WcfIpcServer.ServiceContract.ClientConnected += (s, name) => ClientConnected?.Invoke(this, name);
            OpenOnOwnThread(() => WcfIpcServer.Open());
        }

        /// <summary>
        /// Mono's ServiceHost.Open over net.tcp leaves an ambient transaction on the opening thread, which
        /// every later SQLite connection on that thread would enlist in (and lock the settings store): the
        /// host is opened on a thread of its own that ends with it.
        /// </summary>
        internal static void OpenOnOwnThread(Action open)
        {
            Exception error = null;
            var opener = new System.Threading.Thread(() =>
            {
                try
                {
                    open();
                }
                catch (Exception e)
                {
                    error = e;
                }
            }) { IsBackground = true, Name = "WcfIpcServer open" };
            opener.Start();
            opener.Join();
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// Closes the server; connected proxies that don't let go within seconds are cut off.
        /// </summary>
        public void Stop()
        {
            CloseHost(WcfIpcServer?.serviceHost);
        }

        internal static void CloseHost(System.ServiceModel.ServiceHost serviceHost)
        {
            if (serviceHost == null)
            {
                return;
            }
            try
            {
                serviceHost.Close(TimeSpan.FromSeconds(5));
            }
            catch (Exception e)
            {
                log.Error("", e);
                serviceHost.Abort();
            }
        }

        public IUserProxyCallback GetClientCallback(string connectionName)
        {
            return WcfIpcServer?.ServiceContract.GetClientCallback(connectionName);
        }

        public IUserProxyCallback GetActiveUserClientCallback()
        {
            // the active user is looked up only when some proxy is connected
            if (WcfIpcServer == null || WcfIpcServer.ServiceContract.Connections.Count == 0)
            {
                return null;
            }
            string activeUsername = ManagerWindows.GetActiveUsername(null);
            return GetClientCallback(activeUsername);
        }
    }
}
