/*
 * Runs a Windows service that keeps SellaBex.exe helpers alive in the interactive session: a
 * "--service" copy and an elevated "--user" proxy, both through ServiceManager, and a "-kiosk"
 * copy. The kiosk copy starts only when the current policy has kiosk mode on and a white-list
 * blocking type. OnStart sets up logging and configuration, then on a thread-pool delegate
 * subscribes to policy events, initializes the manager and starts a 10-second relaunch loop.
 * Session changes, resume from suspend, policy start or change, and the KIOSK_RUN custom command
 * all lead to RunKiosk, which a one-slot semaphore serializes.
 */
using System;
using System.IO;
using System.Reflection;
using Evsazo.Agent.BL;
using Evsazo.Agent.BL.DotNet.CommonTools;
using Evsazo.Agent.BL.Policies;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using com.evsazo.agent.commons;
using System.Diagnostics;
using System.Net.Configuration;
using System.ServiceProcess;
using System.Threading;
using com.evsazo.commons.xml.commands;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using com.valrerel.kiosk.commons.entities.policies;
using valrerel.common.windows;
using valrerel.common.windows.ProcessTools;
using windows_kiosk.BL;
using Evsazo.Agent.BL.DotNet;
using valrerel.common.windows.WindowsUsers;
using Extensions = valrerel.common.windows.Extensions.ProcessExtensions;
using valrerel.common.windows.WindowsServiceUsersHelper;
using WindowsServiceUsersHelper = valrerel.common.windows.WindowsServiceUsersHelper;

namespace Evsazo.Service
{
    public class EvsazoService : ServiceBase
    {
        /// <summary>
        /// Taken from ManagerWindows.Instance in OnStart; the background init and OnStop both use
        /// it, so it stays null if configuration setup threw before the assignment.
        /// </summary>
        private ManagerWindows managerBase;
        /// <summary>
        /// Set true by RunKiosk when the active session belongs to SYSTEM or the launch threw, and
        /// false when StartProcess returns a process.
        /// </summary>
        private bool kioskPending;
        private System.ComponentModel.IContainer components = null;

        public EvsazoService()
        {
            // Sets the service name and turns on power and session-change notifications, which
            // OnPowerEvent and OnSessionChange depend on.
            InitializeComponent();

            // Template for the "--service" proxy in the service's base directory. ServiceManager
            // reads its StartInfo and never starts it directly except on error 1314. (Under
            // mono-service the base directory lacks the closing separator.)
            ServiceManager.Instance.ProcessToRun = new Process
            {
                StartInfo =
                {
                    FileName =
                        Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SellaBex.exe"),
                    Arguments = "--service",
                    CreateNoWindow = false,
                    WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
                }
            };
        }


        static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(EvsazoService));

        /// <summary>
        /// Every session change reruns RunProcess; logon, console connect and unlock also start the
        /// user proxy, the kiosk and the process watcher.
        /// </summary>
        protected override void OnSessionChange(SessionChangeDescription changeDescription) {
            base.OnSessionChange(changeDescription);
            log.Debug("changeDescription " + changeDescription.SessionId + ",\t " + changeDescription.Reason);
            PrintActivesession();
            if (changeDescription.Reason == SessionChangeReason.SessionLogon ||
                changeDescription.Reason == SessionChangeReason.ConsoleConnect || 
            changeDescription.Reason == SessionChangeReason.SessionUnlock) {
                // Returns without launching when there is no active user or the user is SYSTEM.
                ServiceManager.Instance.RunUserProxy();
                RunKiosk();
                try {
                    // Caught on its own so a watcher failure still lets RunProcess below run.
                    ProcessPolicyManager.Instance.EnsureProcessWatcherRunning();
                }catch (Exception e) {
                    log.Error("EnsureProcessWatcherRunning failed", e);
                }
            }
            try
            {
                // Runs for every reason, lock and logoff included, so the "--service" copy follows
                // the now-active session and copies in other sessions are killed.
                ServiceManager.Instance.RunProcess();
            }
            catch (Exception e)
            {
                log.Error(e);
            }

            // Only console disconnects reach the manager; the null-conditional skips the call when
            // ManagerWindows has no instance yet.
            if (changeDescription.Reason == SessionChangeReason.ConsoleDisconnect)
            {
                try
                {
                    ManagerWindows.Instance?.OnDesktopSessionChanged(changeDescription.Reason.ToString());
                }
                catch (Exception e)
                {
                    log.Error("OnDesktopSessionChanged failed", e);
                }
            }
        }

        /// <summary>
        /// Initial count 1 lets one RunKiosk run at a time; a second caller waits up to 10 seconds
        /// and then gives up.
        /// </summary>
        private readonly System.Threading.SemaphoreSlim _kioskSemaphoreSlim = new System.Threading.SemaphoreSlim(1);
        protected override void OnStart(string[] args)
        {
            // A logging setup failure is swallowed so the service still starts.
            try {
                LogTools.Init(configFileName: "logconf.xml");
            } catch (Exception) {
                
            }
            try
            {
                // Never started itself; RunKiosk reads only its file name and "-kiosk" argument to
                // find kiosk copies in inactive sessions.
                kioskProcess = new Process
                {
                    StartInfo =
                    {
                        FileName =
                            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SellaBex.exe"),

                        Arguments = "-kiosk"
                    }
                };
            }
            catch (Exception e)
            {
                log.Error("initialize kioskProcess", e);
            }
            try
            {
                var connectionManagementElement = new ConnectionManagementElement();
                connectionManagementElement.MaxConnection = 100;
                // Raises the process-wide limit on concurrent HTTP connections per host to 100.
                System.Net.ServicePointManager.DefaultConnectionLimit = 100;
            }
            catch (Exception e)
            {
                log.Error(e);
            }


            try
            {
                // Configuration must load first, because the log level is read from it, with the
                // constant's Value as default when the key is absent.
                ConfigManagerWindows.Instance.init("config");
                managerBase = ManagerWindows.Instance;
                LogTools.SetLogLevel(
                  (uint)ConfigManagerWindows.Instance.getInt(ConfigManagerConsts.LOG_LEVEL.Key,
                    ConfigManagerConsts.LOG_LEVEL.Value));
            }
            catch (Exception e)
            {
                log.Error("", e);
            }

            // BeginInvoke runs the setup on a thread-pool thread so OnStart returns to the Service
            // Control Manager without waiting for it.
            new Action(() => {
                try{
                    
                    // Handlers are attached before managerBase._init(), so policy events raised
                    // during initialization already reach them.
                    WindowsPolicyCommandHandler.Instance.PolicyStarted += OnPolicyStarted;
                    WindowsPolicyCommandHandler.Instance.PolicyChanged += OnPolicyChanged;
                    WindowsPolicyCommandHandler.Instance.PolicyEnded += OnPolicyEnded;

                    managerBase.configManagerCommon = ConfigManagerWindows.Instance;
                    managerBase.restClientBase = RestClientWindows.Instance;
                    managerBase._init();

                        try {
                        // Returns right away after starting its own background loop.
                        RunUserProxyLoop();
                     }
                        catch (Exception e) {
                       log.Error("RunUserProxy failed!", e);
                       }

                }catch (Exception e){
                    log.Error("", e);
                }
            }).BeginInvoke(null, null);

        }

        /// <summary>
        /// Only ResumeSuspend is acted on: the connected kiosk client is told to stop the policy,
        /// LogonUi processes are killed, and after 5 seconds the kiosk is relaunched.
        /// </summary>
        protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus) {
            log.Debug(powerStatus.ToString());


            switch (powerStatus) {
                case PowerBroadcastStatus.ResumeSuspend:
                    try {
                        var iUserProxyCallback = UserProxyWcfIpcServerManager.Instance.GetClientCallback("kiosk");
                        if(iUserProxyCallback!=null)
                            iUserProxyCallback.PolicyStopped();
                    } catch (Exception e) {
                        log.Error("PolicyStopped failed", e);
                    }

                    // A failed kill is logged per process, so the remaining LogonUi processes are
                    // still tried.
                    var logonUis = Process.GetProcessesByName("LogonUi");
                    if (logonUis.Length > 0) {
                        log.Debug("\"LogonUi.exe\" exsits; killing \"LogonUi.exe\"");
                        foreach (var logonUi in logonUis) {
                            try {
                                logonUi.Kill();
                            } catch (Exception e) {
                                log.Error("Kill LogonUi failed", e);
                            }
                        }
                    } else {
                        log.Debug("\"LogonUi.exe\" NOT exsits");
                    }

                    // The pause and the RunKiosk call run on the power-event thread, so the event
                    // returns only after the relaunch attempt.
                    Thread.Sleep(5000);
                    RunKiosk();
                    break;
            }

            return base.OnPowerEvent(powerStatus);
        }

        /// <summary>
        /// Forwards the end of a policy to the client registered under "kiosk"; with no such client
        /// it only logs.
        /// </summary>
        void OnPolicyEnded(object sender, EventArgs eventArgs) {
            log.Debug("OnPolicyEnded");
            var iUserProxyCallback2Kiosk = UserProxyWcfIpcServerManager.Instance.GetClientCallback("kiosk");
            if (iUserProxyCallback2Kiosk != null) {
                log.Debug("sending stop policy to process");
                iUserProxyCallback2Kiosk.PolicyStopped();
            } else {
                log.Debug("kiosk p wcf client doesnt exsits!");
            }
        }

        /// <summary>
        /// Launches the kiosk only if kiosk mode is on and the blocking type matches
        /// BLOCK_TYPE_WHITE ignoring case; RunKiosk checks this again itself.
        /// </summary>
        void OnPolicyStarted(object sender, EventArgs eventArgs) {
            PolicySubCatagoryAppWhiteList policySubCatagoryAppWhiteList =
               PolicyManager.Instance.CurrPolicyData.getAppWhiteList();
            log.DebugFormat("policySubCatagoryAppWhiteList.getBlockingType()={0}", policySubCatagoryAppWhiteList.getBlockingType());

            log.DebugFormat("PolicyManager.Instance.IsKioskOn={0}", PolicyManager.Instance.IsKioskOn);

            if (PolicyManager.Instance.IsKioskOn && policySubCatagoryAppWhiteList.getBlockingType().Equals(PolicySubCatagoryAppWhiteList.BLOCK_TYPE_WHITE, StringComparison.OrdinalIgnoreCase)) {
                RunKiosk();
            }
        }

        void OnPolicyChanged(object sender, WindowsPolicyCommandHandler.PolicyChangedEventArgs policyChangedEventArgs) {
            try
            {
                if (PolicyManager.Instance.IsKioskOn &&
                    PolicyManager.Instance.CurrPolicyData.getAppWhiteList().getBlockingType().Equals(
                        PolicySubCatagoryAppWhiteList.BLOCK_TYPE_WHITE, StringComparison.OrdinalIgnoreCase))
                {
                    RunKiosk();
                }

                // The kiosk client is notified with a null argument whether or not the kiosk was
                // relaunched above.
                var iUserProxyCallback = UserProxyWcfIpcServerManager.Instance.GetClientCallback("kiosk");
                if (iUserProxyCallback != null) {
                    iUserProxyCallback.PolicyChanged(null);
                }
            }
            catch (Exception e)
            {
                log.Error("OnPolicyChanged", e);
            }

        }

        /// <summary>
        /// Routes machine shutdown through the same manager stop as a service stop.
        /// </summary>
        protected override void OnShutdown() {
            try {
                OnStop();
            }catch (Exception e) {
                log.Error("", e);
            }
        }
        protected override void OnStop()
        {
            try
            {
                managerBase.stop();
            }
            catch (Exception e)
            {
                log.Error("", e);
            }
        }

        /// <summary>
        /// Both checks are separate ifs, so each recognized code gets its own branch; other codes
        /// are ignored.
        /// </summary>
        protected override void OnCustomCommand(int command) {
            if (command == (int)SendCommandMessage.STOP_CLIENT) {
                try {
                    log.Debug("Received stop command.");
                    // Set before Stop() so the relaunch loop exits on its next pass and does not
                    // start helpers again.
                    isStoped = true;
                    Stop();
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
            }

            if (command == (int)SendCommandMessage.KIOSK_RUN) {
                log.Debug("Received \"RunKiosk\" command.");
                RunKiosk();
            }


        }

        /// <summary>
        /// Read by the relaunch loop on a thread-pool thread and set only by the STOP_CLIENT
        /// command.
        /// </summary>
        private bool isStoped = false;

        private void RunUserProxyLoop() {
            try {
                // Reset to true so an earlier KillProcess(name, false) does not end the new loop
                // at once.
                ServiceManager.Instance.KeepProcessAlive = true;

                var appender = new DebugAppender {
                    Layout = new PatternLayout("%timestamp [%thread] %level %logger %ndc - %message%newline")
                };

                // Adds a debugger-output appender with this pattern to log4net's basic
                // configuration.
                BasicConfigurator.Configure(appender);

                try {
                    // Runs once before the loop; a failure is logged and does not stop the loop
                    // from starting.
                    AbuseMonitor.Instance.CheckAbuse();
                } catch (Exception e) {
                    log.Error("", e);
                }

                // Every 10 seconds reruns RunProcess then RunUserProxy; a thrown exception is
                // logged and retried 10 seconds later. The loop ends when isStoped is set or
                // KeepProcessAlive turns false, and because the sleep is in finally, even the
                // break waits 10 seconds first.
                new Action(() => {
                    const int milliseconds = 10000;
                    while (!isStoped) {
                        try {

                            if (ServiceManager.Instance.KeepProcessAlive == false)
                            {
                                break;
                            }
                            ServiceManager.Instance.RunProcess();
                            ServiceManager.Instance.RunUserProxy();
                        } catch (Exception e) {
                            log.Error(e);
                        } finally {

                            Thread.Sleep(milliseconds);
                        }
                    }
                }).BeginInvoke(null, null);
            } catch (Exception) {
            }
        }

        private Process kioskProcess;

        /// <summary>
        /// Returns before touching the semaphore when kiosk mode is off or the blocking type is not
        /// white. Inside the lock it kills kiosk copies in inactive sessions, then starts
        /// SellaBex.exe -kiosk from the executing assembly's folder unless the active session
        /// belongs to SYSTEM.
        /// </summary>
        private void RunKiosk() {
            // Lets finally release the semaphore only if Wait succeeded, including on the early
            // SYSTEM return.
            var kioskSemaphoreTaken = false;

            try {
                if (!PolicyManager.Instance.IsKioskOn ||
                    !PolicyManager.Instance.CurrPolicyData.getAppWhiteList().getBlockingType().Equals(
                        PolicySubCatagoryAppWhiteList.BLOCK_TYPE_WHITE, StringComparison.OrdinalIgnoreCase)) {
                    log.Debug("not running kiosk");
                    return;
                }
                log.Debug("RunKiosk");
                if (_kioskSemaphoreSlim.Wait(TimeSpan.FromSeconds(10)))
                {
                    kioskSemaphoreTaken = true;
                    // Matches on the file name without extension plus the "-kiosk" argument, so
                    // "--service" and "--user" copies are left alone.
                    ProcessTools.CloseNonActiveSessionsProcesses(
                        Path.GetFileNameWithoutExtension(kioskProcess.StartInfo.FileName),
                        kioskProcess.StartInfo.Arguments);

                    var exeAbsolutePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    var fileName = Path.Combine(exeAbsolutePath, "SellaBex.exe");
                    log.Debug(String.Format("SellaBex => \"{0}\"", fileName));
                    var processUserSession = new Process();
                    processUserSession.StartInfo.FileName = fileName;
                    processUserSession.StartInfo.Arguments = "-kiosk";
                    processUserSession.StartInfo.WorkingDirectory = exeAbsolutePath;

                    log.DebugFormat("Starting {0}", Path.GetFileName(processUserSession.StartInfo.FileName));

                    int activeSession = ProcessTools.GetActiveSession();

                    var usernameBySessionId = WindowsServiceUsersHelper.WindowsSessionsAndUsers.GetUsernameBySessionId(activeSession);

                    log.DebugFormat("activeSession = {0}", activeSession);
                    log.DebugFormat("usernameBySessionId = {0}", usernameBySessionId);
                    // When the active session's user is SYSTEM no kiosk is launched and
                    // kioskPending marks it as still owed.
                    if (string.Equals(usernameBySessionId, "SYSTEM", StringComparison.CurrentCultureIgnoreCase)) {
                        log.Debug("\"SYSTEM\" is the current user; skip running");
                        kioskPending = true;
                        return;
                    }

                    try {
                        log.DebugFormat("Run on session {0} ({1})", activeSession, usernameBySessionId);
                        CreateProcessAsSystemWithUI.PROCESS_INFORMATION processInformation=new CreateProcessAsSystemWithUI.PROCESS_INFORMATION();
                        // A non-null result counts as launched and clears kioskPending; a null
                        // result leaves the flag as it was.
                        if (CreateProcessAsSystemWithUI.StartProcess(processUserSession.StartInfo.FileName, processUserSession.StartInfo.Arguments, processUserSession.StartInfo.WorkingDirectory, ref processInformation, !processUserSession.StartInfo.CreateNoWindow, false, "default", null, -1) != null) {
                            kioskPending = false;
                        }

                    } catch (Exception e) {
                        log.Error("Failed to run the kiosk process", e);
                        kioskPending = true;
                    }
                }
                else
                {
                    // On a timeout nothing is launched and kioskPending is not changed.
                    log.Error("timeout on WaitOne");
                }
            } catch (Exception e) {
                log.Error("", e);
            } finally {
                if (kioskSemaphoreTaken) {
                    _kioskSemaphoreSlim.Release();
                }
            }
        }

        /// <summary>
        /// Logs only; used at the start of each session change.
        /// </summary>
        private void PrintActivesession() {
            int activeSession = ProcessTools.GetActiveSession();
            var usernameBySessionId = WindowsServiceUsersHelper.WindowsSessionsAndUsers.GetUsernameBySessionId(activeSession);
            log.DebugFormat("Active Session {0}: {1}", activeSession, usernameBySessionId);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// CanStop false makes the Service Control Manager refuse stop requests, so the service
        /// stops through the STOP_CLIENT custom command calling Stop().
        /// </summary>
        private void InitializeComponent() {
            // 
            // EvsazoService
            // 
            this.CanHandlePowerEvent = true;
            this.CanHandleSessionChangeEvent = true;
            this.CanStop = false;
            this.ServiceName = "EvsazoService";

        }
        #endregion
    }
}
