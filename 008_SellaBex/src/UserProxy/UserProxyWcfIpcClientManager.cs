using System;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using com.evsazo.entities.commands;
using log4net;
using SellaBex;
using WcfIpcLib.Client;

namespace Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc
{
    /// <summary>
    /// The session process's connection to the agent's user-proxy server (ServerEvsazo), under a
    /// connection name the agent calls it by ("System", the user's name, "UserHelper"). It keeps
    /// the connection: a dropped or refused one is tried again every few seconds, so a proxy
    /// started before the agent, or across an agent restart, ends up connected.
    /// </summary>
    public class UserProxyWcfIpcClientManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(UserProxyWcfIpcClientManager));

        private static UserProxyWcfIpcClientManager instance;
        private static readonly object instanceLock = new object();

        public static UserProxyWcfIpcClientManager Instance
        {
            get
            {
                lock (instanceLock)
                {
                    return instance ?? (instance = new UserProxyWcfIpcClientManager());
                }
            }
        }

        /// <summary>
        /// Milliseconds between two connection checks (a ping while connected, a new try while not).
        /// </summary>
        internal int ReconnectPeriod { get; set; } = 5000;

        private readonly object connectLock = new object();
        private System.Threading.Timer keepConnectedTimer;

        public WcfIpcClient<IUserProxyServiceContract> WcfIpcClient { get; private set; }

        public UserProxyCallback Callback { get; private set; }

        public string ConnectionName { get; private set; }

        public event EventHandler ClientConnected;

        public bool IsConnected => WcfIpcClient != null && WcfIpcClient.IsConnected();

        /// <summary>
        /// Makes one connection try at once and returns; the tries that follow run on a timer.
        /// </summary>
        public void Start(string connectionName)
        {
            ConnectionName = connectionName;
            Callback = new UserProxyCallback();
            Callback.actionRequired += OnActionRequired;
            WcfIpcClient = new WcfIpcClient<IUserProxyServiceContract>(Callback, UserProxyWcfIpcServerManager.URL,
                connectionName, null, "", "");
            WcfIpcClient.ClientConnected += OnClientConnected;
            WcfIpcClient.ClientDisConnected += (s, e) => log.Debug("disconnected");
            WcfIpcClient.ClientFaulted += (s, e) => log.Debug("faulted");
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Stop();

            KeepConnected();
            keepConnectedTimer = new System.Threading.Timer(_ => KeepConnected(), null, ReconnectPeriod, ReconnectPeriod);
        }

        /// <summary>
        /// Drops the connection (Abort: a duplex Close can hang) and stops reconnecting.
        /// </summary>
        public void Stop()
        {
            keepConnectedTimer?.Dispose();
            keepConnectedTimer = null;
            Abort();
        }

        private void KeepConnected()
        {
            if (!Monitor.TryEnter(connectLock))
            {
                return;
            }
            try
            {
                if (IsConnected)
                {
                    try
                    {
                        WcfIpcClient.ClientToServerChannel.Ping();
                        return;
                    }
                    catch (Exception e)
                    {
                        log.Info("the agent does not answer; reconnecting: " + e.Message);
                        Abort();
                    }
                }

                try
                {
                    WcfIpcClient.Start(ReconnectPeriod);
                }
                catch (Exception e)
                {
                    log.Debug($"can't connect to the agent as \"{ConnectionName}\": {e.Message}");
                    Abort();
                }
            }
            finally
            {
                Monitor.Exit(connectLock);
            }
        }

        private void Abort()
        {
            try
            {
                (WcfIpcClient?.ClientToServerChannel as ICommunicationObject)?.Abort();
            }
            catch (Exception e)
            {
                log.Error("", e);
            }
        }

        private void OnClientConnected(object sender, EventArgs e)
        {
            log.InfoFormat("connected to the agent as \"{0}\"", ConnectionName);
            // The tray icon stays hidden until the user proxy is connected.
            if (CommandLineOptions.Instance.User)
            {
                var tray = NotifyIconUserProxy.Instance;
                tray.SynchronizationContext?.Post(_ => tray.Show(true), null);
            }
            ClientConnected?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A message for the user (a toast, a server message or a popup command): a balloon from the
        /// tray icon in user mode, a top-most message box in debug mode or for a popup.
        /// </summary>
        private void OnActionRequired(object sender, object message)
        {
            string title = null;
            string text;
            if (message is CommandPopupMessage popupMessage)
            {
                title = popupMessage.getTitle();
                text = popupMessage.getMessage();
            }
            else
            {
                text = message?.ToString();
            }

            // Only the user's own proxies (the tray, the debug window) show messages.
            if (string.IsNullOrEmpty(text) || !(CommandLineOptions.Instance.User || CommandLineOptions.Instance.Debug))
            {
                return;
            }
            if (CommandLineOptions.Instance.User && title == null)
            {
                NotifyIconUserProxy.Instance.TrayNotify(text, null, ToolTipIcon.Info, 10000);
            }
            else
            {
                NotifyIconUserProxy.Instance.ShowMessageBox(text, title ?? valrerel.common.windows.OEM.GetProduct());
            }
        }
    }
}
