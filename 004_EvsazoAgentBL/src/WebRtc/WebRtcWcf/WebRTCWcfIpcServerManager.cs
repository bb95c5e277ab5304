using log4net;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using WcfIpcLib.Server;

namespace Evsazo.Agent.BL.WebRtc.WebRtcWcf
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class WebRTCServiceContract : MultiClientsServerService<IWebRTCCallback>, IWebRTCServiceContract
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(WebRTCServiceContract));

        public static Dictionary<string, IWebRTCCallback> connections = new Dictionary<string, IWebRTCCallback>();

        public void Ping()
        {
        }

        public override IWebRTCCallback GetClientCallback(string connectionName)
        {
            var context = GetOperationContext(connectionName);
            if (context != null)
            {
                return context.GetCallbackChannel<IWebRTCCallback>();
            }

            return null;
        }

        public override string ClientRegistration(string connectionName, string username, string password)
        {
            return base.ClientRegistration(connectionName);
        }

        public List<IWebRTCCallback> GetAllClientCallbacks()
        {
            List<IWebRTCCallback> result = new List<IWebRTCCallback>();
            foreach (var context in GetAllOperationContexts())
            {
                var client = context.GetCallbackChannel<IWebRTCCallback>();
                result.Add(client);
            }
            return result;
        }
        public void SendMessageToClient(string connectionNum)
        {
        }

        public void sendMessageToAllRooms(string data)
        {
        }

        List<string> IWebRTCServiceContract.GetClients()
        {
            return base.GetClients();
        }
    }

    public class WebRTCWcfIpcServerManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(WebRTCWcfIpcServerManager));

        public static readonly string NAME = "EvsazoWebRTC";
        public static readonly string URL =(@"net.pipe://127.0.0.1/" + NAME);

        internal static WebRTCWcfIpcServerManager SingletonContext { get; set; }
        private static readonly object UserProxyWcfIpcServerManagerSingletonLocker = new object();

        public static WebRTCWcfIpcServerManager Instance
        {
            get
            {
                if (SingletonContext == null)
                {
                    lock (UserProxyWcfIpcServerManagerSingletonLocker)
                    {
                        if (SingletonContext == null)
                        {
                            SingletonContext = new WebRTCWcfIpcServerManager();
                        }
                    }
                }

                return SingletonContext;
            }
        }
        public WcfIpcServer<WebRTCServiceContract, IWebRTCServiceContract> WcfIpcServer;

        public void Start()
        {
            WcfIpcServer = new WcfIpcServer<WebRTCServiceContract, IWebRTCServiceContract>(WebRTCWcfIpcServerManager.URL);
            WcfIpcServer.ServerOpened += WcfIpcServer_ServerOpened;
            WcfIpcServer.ServerClosed += WcfIpcServer_ServerClosed;
            WcfIpcServer.ServerFaulted += WcfIpcServerOnServerFaulted;
            WcfIpcServer.OpenAsync();
        }

        private void WcfIpcServerOnServerFaulted(object sender, EventArgs eventArgs)
        {
            log.Info(String.Format("Wcf Server Faulted => \"{0}\"", URL));
        }

        private void WcfIpcServer_ServerClosed(object sender, EventArgs e)
        {
            log.Info(String.Format("Wcf Server closed => \"{0}\"", URL));
        }

        private void WcfIpcServer_ServerOpened(object sender, EventArgs e)
        {
            log.Info(String.Format("Wcf Server opened => \"{0}\"", URL));
        }

        public IWebRTCCallback GetClientCallback(string connectionName)
        {
            return WcfIpcServer.ServiceContract.GetClientCallback(connectionName);
        }

        public IWebRTCCallback GetActiveUserClientCallback()
        {
            string activeUsername = ManagerWindows.GetActiveUsername(null);
            return WcfIpcServer.ServiceContract.GetClientCallback(activeUsername);
        }
    }
}
