using System;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using com.evsazo.agent.commons;
using com.evsazo.agent.commons.services;
using com.evsazo.agent.commons.services.trigger;
using com.evsazo.entities.commands;
using Evsazo.Agent.BL.Monitoring;
using Evsazo.Agent.BL.Network;
using Evsazo.Agent.BL.Network.IoT;
using Evsazo.Agent.BL.Policies;
using Evsazo.Agent.BL.Schedule;
using Evsazo.Agent.BL.Services;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using Evsazo.Agent.BL.WebRtc.WebRtcWcf;
using log4net;
using valrerel.common.windows.WindowsUsers;
using Evsazo.Agent.BL.ws;

namespace Evsazo.Agent.BL
{
    /// <summary>
    /// The Windows agent: ManagerBase with the Windows managers. The service sets configManagerCommon and
    /// restClientBase, then _init() wires the managers, opens the user-proxy, CLI and WebRTC IPC servers,
    /// registers when needed and starts the timers; stop() ends them.
    /// </summary>
    public partial class ManagerWindows : ManagerBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ManagerWindows));

        private static ManagerWindows instance;
        private static readonly object instanceLock = new object();

        public static ManagerWindows Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (instanceLock)
                    {
                        if (instance == null)
                        {
                            instance = new ManagerWindows();
                        }
                    }
                }
                return instance;
            }
        }

        private Timer pendingTasksTimer;

        protected ManagerWindows()
        {
        }

        public void _init()
        {
            if (configManagerCommon == null)
            {
                configManagerCommon = ConfigManagerWindows.Instance;
            }
            if (restClientBase == null)
            {
                restClientBase = RestClientWindows.Instance;
            }
            restClientBase.init(this, configManagerCommon);

            commandsManagerBase = CommandsManager.Instance;
            commonTriggerManagerBase = CommonTriggerManager.Instance;
            locationHandlerBase = new LocationHandlerWindows();
            remoteViewManager = RemoteViewManagerWindows.Instance;

            Step("commands manager", () => CommandsManager.Instance.init(this, CommonTriggerManager.Instance));
            Step("trigger managers", () => CommonTriggerManager.Instance.init(this, new GeoFencingManagerWindows(),
                new TriggerWifiManagerWindows(), ScheduleTriggerManager.Instance, new TriggerStartupWindows()));
            Step("policy handler", () =>
            {
                WindowsPolicyCommandHandler.Instance.init(this);
                WindowsPolicyCommandHandler.Instance.initObservers();
                PolicyManager.Instance.init(ConfigManagerWindows.Instance);
                WindowsPolicyCommandHandler.Instance.PolicyStarted += (s, e) => CmsWebLauncher.Instance.StartView(PolicyManager.Instance.CurrPolicyData);
                WindowsPolicyCommandHandler.Instance.PolicyChanged += (s, e) => CmsWebLauncher.Instance.ReplaceView(e.Policy);
                WindowsPolicyCommandHandler.Instance.PolicyEnded += (s, e) => CmsWebLauncher.Instance.StopView();
            });
            Step("push handler", () => CommonPushHandler.Instance.MessageReceived += OnPushMessage);
            Step("lock", InitLock);

            Step("user proxy server", () =>
            {
                UserProxyWcfIpcServerManager.Instance.ClientConnected += OnUserProxyConnected;
                UserProxyWcfIpcServerManager.Instance.Start();
            });
            Step("cli server", () => CliProxyWcfIpcServerManager.Instance.Start());
            Step("webrtc server", () => WebRTCWcfIpcServerManager.Instance.Start());

            Step("registration", () =>
            {
                if (!isRegisteredOnServer() || configManagerCommon.getBoolean("registration_pending", false))
                {
                    restClientBase.register(false, false);
                }
            });

            Step("event reporter", () =>
            {
                EventReporterWindows.Instance.init(this);
                EventReporterWindows.Instance.EmitAgentStart();
                NetworkChange.NetworkAvailabilityChanged += OnNetworkAvailabilityChanged;
            });
            Step("trigger manager ready", () => ScheduleTriggerManager.Instance.handleTriggerManagerReady());
            Step("monitor", () => MonitorManagerWindows.Instance.Start());
            Step("CMS view", () => Task.Run(() => CmsWebLauncher.Instance.ResumePersistedView()));
            Step("browser sessions", () => WinWSConnectionsHandler.Instance.init(this));
            Step("IoT receiver", StartIoTReceiver);

            // Commands, policies and triggers are checked every pending_tasks_interval ms, the first
            // time right away.
            long interval = Math.Max(10000, configManagerCommon.getLong("pending_tasks_interval", 600000));
            pendingTasksTimer = new Timer(_ => CheckPendingTasks(), null, interval, interval);
            threadExecutor.execute(new CheckPendingTasksRunnable(this));
        }

        private static void Step(string name, Action action)
        {
            try
            {
                action();
                log.Debug("started: " + name);
            }
            catch (Exception e)
            {
                log.Error("failed to start " + name, e);
            }
        }

        public void CheckPendingTasks()
        {
            try
            {
                onCheckPendingTasksEvent.notifyObservers();
            }
            catch (Exception e)
            {
                log.Error("", e);
            }
        }

        private class CheckPendingTasksRunnable : java.lang.Object, java.lang.Runnable
        {
            private readonly ManagerWindows owner;

            internal CheckPendingTasksRunnable(ManagerWindows owner)
            {
                this.owner = owner;
            }

            public void run()
            {
                owner.CheckPendingTasks();
            }
        }

        /// <summary>
        /// A session proxy connected: what waited for one (a remote-view stream, the CMS view) is handed
        /// over, off the registration call.
        /// </summary>
        private void OnUserProxyConnected(object sender, string connectionName)
        {
            Task.Run(() =>
            {
                Step("remote view to " + connectionName, () => RemoteViewManagerWindows.Instance.OnUserProxyConnected());
                Step("CMS view to " + connectionName, () => CmsWebLauncher.Instance.OnUserProxyConnected());
            });
        }

        private void OnNetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            EventReporterWindows.Instance.OnConnectivityChanged(e.IsAvailable);
        }

        private void OnPushMessage(string message, string source)
        {
            onGCMMessage(message);
        }

        /// <summary>
        /// IoT push runs when configured: either a ready WebSocket URL (iot_ws_url), or the AWS IoT
        /// endpoint with the device certificate (iot_endpoint, iot_region, iot_credential_endpoint,
        /// iot_role_alias, iot_certificate, iot_private_key).
        /// </summary>
        private void StartIoTReceiver()
        {
            string url = configManagerCommon.getString("iot_ws_url", "");
            string endpoint = configManagerCommon.getString("iot_endpoint", "");
            if (string.IsNullOrEmpty(url) && string.IsNullOrEmpty(endpoint))
            {
                return;
            }
            string deviceId = configManagerCommon.getID();
            IoTReceiverWebSocket4Net.Instance.Initialize();
            Task.Run(async () =>
            {
                try
                {
                    if (string.IsNullOrEmpty(url))
                    {
                        string region = configManagerCommon.getString("iot_region", "");
                        var credentials = await IoTWebSocketHelper.GetX509Credentials(
                            configManagerCommon.getString("iot_certificate", ""),
                            configManagerCommon.getString("iot_private_key", ""),
                            configManagerCommon.getString("iot_credential_endpoint", ""),
                            configManagerCommon.getString("iot_role_alias", ""),
                            deviceId, region);
                        url = IoTWebSocketHelper.BuildWebSocketUrl(endpoint, region, credentials);
                    }
                    await IoTReceiverWebSocket4Net.Instance.ConnectWithWebSocket4Net(url, deviceId);
                }
                catch (Exception e)
                {
                    log.Error("IoT receiver", e);
                }
            });
        }

        public void stop()
        {
            pendingTasksTimer?.Dispose();
            pendingTasksTimer = null;
            Step("stop alarms", () => AlarmService.Instance.Stop());
            Step("stop monitor", () => MonitorManagerWindows.Instance.Stop());
            Step("stop IoT receiver", () => IoTReceiverWebSocket4Net.Instance.DisconnectAsync().Wait(5000));
            Step("stop network watch", () => NetworkChange.NetworkAvailabilityChanged -= OnNetworkAvailabilityChanged);
            Step("stop push handler", () => CommonPushHandler.Instance.MessageReceived -= OnPushMessage);
            Step("stop remote view", () => RemoteViewManagerWindows.Instance.stop());
            Step("stop user proxy server", () =>
            {
                UserProxyWcfIpcServerManager.Instance.ClientConnected -= OnUserProxyConnected;
                UserProxyWcfIpcServerManager.Instance.Stop();
            });
            Step("stop cli server", () => UserProxyWcfIpcServerManager.CloseHost(CliProxyWcfIpcServerManager.Instance.wcfIpcServer?.serviceHost));
            Step("stop webrtc server", () => UserProxyWcfIpcServerManager.CloseHost(WebRTCWcfIpcServerManager.Instance.WcfIpcServer?.serviceHost));
        }

        public void OnDesktopSessionChanged(string reason)
        {
            log.Debug("desktop session changed: " + reason);
            RemoteViewManagerWindows.Instance.OnDesktopSessionChanged(reason);
        }

        /// <summary>
        /// The user of the active console session ("SYSTEM" when nobody is signed in).
        /// </summary>
        public static string GetActiveUsername(object sessionId)
        {
            try
            {
                var active = WindowsUsers.GetActiveSessionByCassia();
                if (!string.IsNullOrEmpty(active.Value))
                {
                    return active.Value;
                }
            }
            catch (Exception e)
            {
                log.Error("", e);
            }
            return WindowsUsers.GetActiveUser(true);
        }

        public override void doLock(string message)
        {
            log.Info("lock: " + message);
            DoLock(true);
        }

        public override void doUnlock()
        {
            log.Info("unlock");
            DoLock(false);
        }

        /// <summary>
        /// The lock itself is LockManager's (ManagerWindows.Lock.cs).
        /// </summary>
        partial void DoLock(bool isLock);

        partial void InitLockManager();

        private void InitLock()
        {
            InitLockManager();
        }

        public override bool networkAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// The toast is shown by the signed-in user's proxy.
        /// </summary>
        public override void handleToast(ToastCommand toastCommand)
        {
            UserProxyWcfIpcServerManager.Instance.GetActiveUserClientCallback()?.ActionRequired(toastCommand.getMessage());
        }

        /// <summary>
        /// The server pushes to the device by its id.
        /// </summary>
        public override string getRegistrationId()
        {
            return configManagerCommon.getID();
        }

        private class LocationHandlerWindows : LocationHandlerBase
        {
        }

        /// <summary>
        /// A PC has no position or Wi-Fi triggers and no startup trigger service: such triggers are kept
        /// in the trigger DB and logged, not run.
        /// </summary>
        private class GeoFencingManagerWindows : GeoFencingManagerBase
        {
            public override void handleTriggerAddedOrUpdated(string triggerID, TriggerData triggerData, bool isStart, bool fromStartup)
            {
                log.Warn("geo triggers are not supported on Windows: " + triggerID);
            }

            public override void handleTriggerRemove(string triggerID, TriggerData triggerData)
            {
            }
        }

        private class TriggerWifiManagerWindows : TriggerWifiManagerBase
        {
            public override void handleTriggerAddedOrUpdated(string triggerID, TriggerData triggerData, bool isStart, bool fromStartup)
            {
                log.Warn("wifi triggers are not supported on Windows: " + triggerID);
            }

            public override void handleTriggerRemove(string triggerID, TriggerData triggerData)
            {
            }
        }

        private class TriggerStartupWindows : TriggerStartupBase
        {
            public override void handleTriggerAddedOrUpdated(string triggerID, TriggerData triggerData, bool isStart, bool fromStartup)
            {
                log.Warn("startup triggers are not supported on Windows: " + triggerID);
            }

            public override void handleTriggerRemove(string triggerID, TriggerData triggerData)
            {
            }
        }
    }
}
