/*
 * Supervises SellaBex.exe helper copies for the interactive user. RunProcess keeps a "--service"
 * copy in the active session, kills copies left in other sessions and launches one when none
 * remains. RunUserProxy starts an elevated "--user" copy for the logged-on user when that user has
 * none. Both launch from ProcessToRun's StartInfo, so it must be set first, as EvsazoService's
 * constructor does. A lazily created singleton holds this state; KeepProcessAlive, which
 * KillProcess can clear, tells the service's polling loop whether to continue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using log4net;
using Evsazo.Agent.BL.DotNet.CommonTools;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using valrerel.common.windows;
using valrerel.common.windows.Extensions;
using valrerel.common.windows.WindowsServiceUsersHelper;
using ProcessTools = valrerel.common.windows.ProcessTools;
using WindowsUsers = valrerel.common.windows.WindowsUsers;
using WindowsServiceUsersHelper = valrerel.common.windows.WindowsServiceUsersHelper;

#region
#endregion

namespace Evsazo.Service {
    public class ServiceManager {
        #region Properties

        /// <summary>
        /// Internal setter lets code in the assembly replace the instance that Instance returns.
        /// </summary>
        internal static ServiceManager SingletonContext { get; set; }

        public static ServiceManager Instance {
            get {
                // Checked again inside the lock so threads racing on first access create only one
                // instance.
                if (SingletonContext == null) {
                    lock (ServiceManagerSingletonLocker) {
                        if (SingletonContext == null) {
                            SingletonContext = new ServiceManager();
                        }
                    }
                }

                return SingletonContext;
            }
        }

        #endregion

        /// <summary>
        /// Used as a template; RunProcess and RunUserProxy read its file name, arguments and window
        /// flag, and it is only started itself on native error 1314.
        /// </summary>
        public Process ProcessToRun;

        [DllImport("Kernel32.dll", EntryPoint = "WTSGetActiveConsoleSessionId", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        public static extern int WTSGetActiveConsoleSessionId();

        #region Methods

        private void KillProcess(int id) {
            try {
                // GetProcessById throws ArgumentException when the process has already exited,
                // which is treated as done; other failures are logged.
                var process = Process.GetProcessById(id);
                process.Kill();
            } catch (ArgumentException) {
                //ignore
            } catch (Exception e) {
                log.Error("", e);
            }
        }

        public void KillProcess(string processName, bool keepProcessAlive) {
            // Set first, so passing false ends the service's relaunch loop on its next pass even
            // if no process matches.
            KeepProcessAlive = keepProcessAlive;

            var processes = Process.GetProcessesByName(processName);

            try {
                foreach (Process process in processes) {
                    // An exception on one process leaves the foreach, so later matches are not
                    // killed.
                    process.Kill();
                }
            } catch (Exception) {
                //ignore
            }
        }

        //killing other processes that running on a not-active sessions
        public void CloseNonActiveSessionsProcesses(string processName) {
            int activeSession = GetActiveSession(true);
            // Example: active session 2 with "--service" copies in sessions 1 and 2 kills only the
            // one in session 1; copies without "--service", such as "--user" or "-kiosk", are
            // never touched.
            var processes =
                ProcessTools.ProcessTools.GetProcessesByName(processName).Where(
                    process => process.SessionId != activeSession && process.GetCommandLine().Contains("--service")).ToList();

            if (processes.Any()) {
                log.Debug("Other clients that running on a not-active sessions:");

                foreach (Process process in processes) {
                    log.DebugFormat("\t{0}\t PID:{1}\t Session ID:{2}", process.ProcessName, process.Id, process.SessionId);
                    try {
                        log.DebugFormat("killing {0}...", process.Id);
                        KillProcess(process.Id);
                        log.Debug("killed successfully.");
                    } catch (Exception e) {
                        log.Error(e);
                    }
                }
            }
        }

        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);

        /// <summary>
        /// Runs under a one-slot semaphore so the session-change handler and the 10-second loop
        /// cannot launch two copies at once.
        /// </summary>
        public int RunProcess() {
            var semaphoreTaken = false;
            try {
                var exitCode = 0;
                //to monitor and restart the process if any unhandled exception occur
                if (_semaphoreSlim.Wait(TimeSpan.FromSeconds(10))) {
                    semaphoreTaken = true;
                    var processName = Path.GetFileNameWithoutExtension(ProcessToRun.StartInfo.FileName);
                    //killing other processes that running on a not-active sessions
                    
                    CloseNonActiveSessionsProcesses(processName);

                    // After the cleanup above, any remaining "--service" copy means the active
                    // session already has one and nothing is launched.
                    var currentProcesses =
                        ProcessTools.ProcessTools.GetProcessesByName(processName).Where(process => process.GetCommandLine().Contains("--service")).ToList();

                    foreach (Process process in currentProcesses) {
                    }


                    if (!currentProcesses.Any()) {
                        int activeSession = GetActiveSession(true);
                        string usernameBySessionId = WindowsServiceUsersHelper.WindowsSessionsAndUsers.GetUsernameBySessionId(activeSession);

                        Process processx64 = null;
                        // A SYSTEM user for the active session selects the StartProcess overload
                        // with true and no session; otherwise the copy goes into activeSession on
                        // the "default" desktop and the user proxy is checked too.
                        if (string.Equals(usernameBySessionId, "SYSTEM", StringComparison.CurrentCultureIgnoreCase)) {
                            CreateProcessAsSystemWithUI.PROCESS_INFORMATION processInformation=new CreateProcessAsSystemWithUI.PROCESS_INFORMATION();
                            processx64 = CreateProcessAsSystemWithUI.StartProcess(ProcessToRun.StartInfo.FileName, ProcessToRun.StartInfo.Arguments, ProcessToRun.StartInfo.WorkingDirectory, ref processInformation, !ProcessToRun.StartInfo.CreateNoWindow, true);
                        } else {
                            CreateProcessAsSystemWithUI.PROCESS_INFORMATION processInformation=new CreateProcessAsSystemWithUI.PROCESS_INFORMATION();
                            processx64 = CreateProcessAsSystemWithUI.StartProcess(ProcessToRun.StartInfo.FileName, ProcessToRun.StartInfo.Arguments, ProcessToRun.StartInfo.WorkingDirectory, ref processInformation, !ProcessToRun.StartInfo.CreateNoWindow, false, "default", null,activeSession);
                            Instance.RunUserProxy();
                        }


                        if (processx64 == null) {
                            log.Debug("LaunchChildProcess failed to run.");
                        }
                    }
                } else {
                    log.Error("RunProcess already running.");
                }

                return exitCode;
            } catch (Win32Exception e) {
                // Error 1314 falls back to Process.Start with the template, which runs under the
                // service's own account and session; any other Win32Exception is rethrown after
                // finally releases the semaphore.
                if (e.NativeErrorCode == 1314) {
                    ProcessToRun.Start();
                    return 0;
                }

                throw;
            } finally {
                if (semaphoreTaken) {
                    _semaphoreSlim.Release();
                }
            }
        }

        /// <summary>
        /// No semaphore here, so concurrent callers could each see no proxy and both launch; the
        /// check is a scan of the user's SellaBex processes.
        /// </summary>
        public void RunUserProxy() {
            string arguments = "--user";
            var username = GetActiveUsername();

            if (string.IsNullOrEmpty(username) ||
                username.Equals("SYSTEM", StringComparison.OrdinalIgnoreCase)) {
                return;
            }

            var processes = ProcessTools.ProcessTools.GetProcessesByNameAndUsername("SellaBex", username);
            foreach (Process process in processes) {
                // Compares the command-line ending, so "SellaBex.exe --user" counts as running
                // while a command line with trailing text after "--user" does not.
                if (process.GetCommandLine().EndsWith(arguments)) {
                    return;
                }
            }


            try {
                log.DebugFormat("Running \"{0}\"", Instance.ProcessToRun.StartInfo.FileName);
                // The session delegate is evaluated inside the call, so the session is read again
                // at launch time rather than taken from the username lookup above.
                var result = CreateProcessAsCurrentUser.StartProcessAsCurrentUser(Instance.ProcessToRun.StartInfo.FileName, arguments, runElevated: true, wait:false, sessionIdDelegate: () => (uint)WindowsUsers.WindowsUsers.GetActiveSessionByCassia(true).Key);

                if (result) {
                    log.DebugFormat("\"{0}\" run as current user", Instance.ProcessToRun.StartInfo.FileName);
                }else {
                    log.ErrorFormat("failed \"{0}\" run as current user", Instance.ProcessToRun.StartInfo.FileName);
                }

            } catch (Exception e) {
                log.Error("Failed", e);
            }
        }

        private static int GetActiveSession( bool logoUiSessionIfSession0=false) {

            // Key is the session id; GetActiveUsername queries separately, so two calls can see
            // different sessions if the user switches between them.
            return WindowsUsers.WindowsUsers.GetActiveSessionByCassia(logoUiSessionIfSession0).Key;

        }
        private static string GetActiveUsername( bool logoUiSessionIfSession0=false) {

            return WindowsUsers.WindowsUsers.GetActiveSessionByCassia(logoUiSessionIfSession0).Value;

        }

        /// <summary>
        /// The username is looked up before the fallback, so when session 0 is replaced by the
        /// logon UI session the returned name still belongs to session 0.
        /// </summary>
        private static KeyValuePair<int, string> GetActiveSessionByApi( bool logoUiSessionIfSeesion0 = false) {

            var activeSession = ProcessTools.ProcessTools.GetActiveSession();
            var usernameBySessionId = WindowsServiceUsersHelper.WindowsSessionsAndUsers.GetUsernameBySessionId(activeSession);

            if (logoUiSessionIfSeesion0 && activeSession <= 0) {
                activeSession = WindowsUsers.WindowsUsers.GetLogonUiSession();
            }

            return new KeyValuePair<int, string>(activeSession, usernameBySessionId);
        }

        #endregion

        #region

        private static readonly ILog log = LogManager.GetLogger(typeof (ServiceManager));

        /// <summary>
        /// Volatile because the relaunch loop reads it on a thread-pool thread while KillProcess
        /// may write it from another.
        /// </summary>
        public volatile bool KeepProcessAlive = true;

        /// <summary>
        /// Guards only the first creation of the singleton.
        /// </summary>
        private static readonly object ServiceManagerSingletonLocker = new object();

        #endregion
    }
}
