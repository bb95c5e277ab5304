using System.Diagnostics;
using System.Runtime.InteropServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Management;
using log4net;
using System.Threading;
using log4net.Config;
using System.Security.Principal;
using Microsoft.Win32.TaskScheduler;
using Task = Microsoft.Win32.TaskScheduler.Task;
using valrerel.common.windows.Extensions;

namespace valrerel.common.windows.ProcessTools
{
    /// <summary>
    /// http://pinvoke.net/default.aspx/Enums/WTS_CONNECTSTATE_CLASS.html
    /// </summary>
    public class PInvokeWtsApi
    {
        /// <summary>
        /// Zero stands for the local server in WTS calls; GetActiveSession passes IntPtr.Zero for
        /// it directly.
        /// </summary>
        public const int WTS_CURRENT_SERVER_HANDLE = 0;

        /// <summary>
        /// GetActiveSession passes 0 for Reserved and 1 for Version. The array handed back in
        /// ppSessionInfo must be released with WTSFreeMemory.
        /// </summary>
        [DllImport("WTSAPI32.DLL", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool WTSEnumerateSessions(IntPtr hServer, [MarshalAs(UnmanagedType.U4)] uint Reserved, [MarshalAs(UnmanagedType.U4)] uint Version, ref IntPtr ppSessionInfo, [MarshalAs(UnmanagedType.U4)] ref uint pSessionInfoCount);

        [DllImport("WTSAPI32.DLL", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern void WTSFreeMemory(IntPtr pMemory);

        [DllImport("WTSAPI32.DLL", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool WTSQueryUserToken(uint sessionId, out IntPtr Token);

        /// <summary>
        /// Members are read from native memory by position, with WTSActive as 0, so keep their
        /// order and insert nothing.
        /// </summary>
        public enum WTS_CONNECTSTATE_CLASS
        {
            WTSActive, //A user is logged on to the WinStation. This state occurs when a user is signed in and actively connected to the device.
            WTSConnected, //The WinStation is connected to the client.
            WTSConnectQuery, //The WinStation is in the process of connecting to the client.
            WTSShadow, //The WinStation is shadowing another WinStation.
            WTSDisconnected, //The WinStation is active but the client is disconnected. This state occurs when a user is signed in but not actively connected to the device, such as when the user has chosen to exit to the lock screen.
            WTSIdle, //The WinStation is waiting for a client to connect.
            WTSListen,//The WinStation is listening for a connection. A listener session waits for requests for new client connections. No user is logged on a listener session. A listener session cannot be reset, shadowed, or changed to a regular client session.
            WTSReset,//The WinStation is being reset.
            WTSDown,//The WinStation is down due to an error.
            WTSInit //The WinStation is initializing.
        }


        /// <summary>
        /// Field order and size must match the native entry, because GetActiveSession walks the
        /// array in steps of Marshal.SizeOf of this struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct WTS_SESSION_INFO
        {
            public uint SessionID;

            public string pWinStationName;

            public WTS_CONNECTSTATE_CLASS State;
        }
    }

    public class ProcessNotRunningException : Exception
    {
        public ProcessNotRunningException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// http://www.pinvoke.net/default.aspx/wtsapi32.wtsqueryusertoken
    ///  
    /// http://pinvoke.net/default.aspx/wtsapi32/wtsqueryusertoken.html
    /// </summary>
    public class ProcessTools
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ProcessTools));

        /// <summary>
        /// Session info query
        /// </summary>
        public enum WtsInfoClass
        {
            /// <summary>
            /// Each member's position is its native info-class number, starting at 0, so keep the
            /// order.
            /// </summary>
            WTSInitialProgram,
            WTSApplicationName,
            WTSWorkingDirectory,
            WTSOEMId,
            WTSSessionId,
            WTSUserName,
            WTSWinStationName,
            WTSDomainName,
            WTSConnectState,
            WTSClientBuildNumber,
            WTSClientName,
            WTSClientDirectory,
            WTSClientProductId,
            WTSClientHardwareId,
            WTSClientAddress,
            WTSClientDisplay,
            WTSClientProtocolType,
            WTSIdleTime,
            WTSLogonTime,
            WTSIncomingBytes,
            WTSOutgoingBytes,
            WTSIncomingFrames,
            WTSOutgoingFrames,
            WTSClientInfo,
            WTSSessionInfo
        }

        /// <summary>
        /// Get active session
        /// </summary>
        public static int GetActiveSession()
        {
            // Returns the LogonUI session while that process runs. Otherwise it returns the first
            // active session whose user token can be queried. It returns 0 when no session
            // qualifies or enumeration fails, and -2 when an exception is caught.
            var ppSessionInfo = IntPtr.Zero;
            try
            {
                //get all sessions names
                uint sessionsCount = 0;
                // LogonUI is checked before enumeration, so while it runs its session wins over
                // any active one. With several instances, only the first is used.
                var offlineSession = Process.GetProcessesByName("LogonUI");
                if (offlineSession.Length > 0)
                {
                    return offlineSession[0].SessionId;
                }

                // Failure returns 0, the same value as "no qualifying session", so callers cannot
                // tell the two apart.
                if (!PInvokeWtsApi.WTSEnumerateSessions(IntPtr.Zero, 0, 1, ref ppSessionInfo, ref sessionsCount))
                {
                    return 0;
                }

                for (var i = 0; i < sessionsCount; i++)
                {
                    // Entries are contiguous, and entry i starts at i times the struct size. On
                    // 64-bit the struct takes 24 bytes with padding, so entry 2 starts 48 bytes
                    // in.
                    var session = (PInvokeWtsApi.WTS_SESSION_INFO)Marshal.PtrToStructure(
                    ppSessionInfo + i * Marshal.SizeOf(typeof(PInvokeWtsApi.WTS_SESSION_INFO)),
                    typeof(PInvokeWtsApi.WTS_SESSION_INFO));

                    if (session.State == PInvokeWtsApi.WTS_CONNECTSTATE_CLASS.WTSActive)
                    {
                        var hImpersonationToken = IntPtr.Zero;
                        try
                        {
                            // On failure the error is only logged at debug level and the next
                            // session is tried.
                            if (PInvokeWtsApi.WTSQueryUserToken(session.SessionID, out hImpersonationToken))
                            {
                                return (int)session.SessionID;
                            }
                            else
                            {
                                var error = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                                log.Debug(error);
                            }
                        }
                        finally
                        {
                            // Runs for every session tried, including the one returned, so no
                            // token handle is kept.
                            PInvokeCreateProcessAsUser.CloseHandle(hImpersonationToken);
                        }
                    }

                }
                return 0;
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // a host without terminal services has one session: this process's
                return WindowsServiceUsersHelper.WindowsSessionsAndUsers.GetCurrentSessionId();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // -2 keeps a caught exception distinct from the 0 result.
                return -2;
            }
            finally
            {
                // Only an array that WTSEnumerateSessions handed back is freed.
                if (ppSessionInfo != IntPtr.Zero)
                {
                    PInvokeWtsApi.WTSFreeMemory(ppSessionInfo);
                }
            }

        }

        /// <summary>
        /// Check true if the process exist on active session
        /// </summary>
        public static bool IsProcessInActiveSession(string processName)
        {
            // Names are given without the .exe extension. Exactly one instance is expected:
            // several throw MoreThanOneInstanceException, and none throws
            // ProcessNotRunningException.
            var activeSessionId = GetActiveSession();
            var proceesByName = Process.GetProcessesByName(processName);
            if (proceesByName.Length > 1)
            {
                throw new MoreThanOneInstanceException($"more than one \"{processName}\" exsits.");
            }
            if (proceesByName.Length == 0)
            {
                throw new ProcessNotRunningException($"\"{processName}\" not running.");
            }
            if (proceesByName[0].SessionId == activeSessionId)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Process wait for
        /// </summary>
        public static int ProcessWait(string processName, int timeout = 0)
        {
            // Timeout is in milliseconds and counted in one-second steps. 0 means wait forever,
            // because counter stays -1 and -1 <= 0 always holds. With 3000 the loop runs for
            // counter 0, 1000, 2000 and 3000, about four seconds. With 2500 it runs three times,
            // and a negative timeout skips the loop after one check.
            var counter = 0;
            if (timeout == 0)
            {
                counter = -1;
            }
            var proceesByName = Process.GetProcessesByName(processName);
            while (proceesByName.Length == 0 && counter <= timeout)
            {
                proceesByName = Process.GetProcessesByName(processName);
                if (timeout > 0)
                {
                    counter += 1000;
                }
                // The sleep follows the fetch, so a process found inside the loop is returned
                // about a second after it was seen.
                Thread.Sleep(1000);
            }

            if (proceesByName.Length == 0)
            {
                throw new TimeoutException();
            }

            return proceesByName[0].Id;
        }

        /// <summary>
        /// process exists
        /// </summary>
        public static bool IsProcessExist(string processName)
        {
            var process = Process.GetProcessesByName(processName);
            if (process.Length > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// close non active sessions processes
        /// </summary>
        public static void CloseNonActiveSessionsProcesses(string processName, string args = null, Action<int> killProcessFunc = null)
        {
            // Every match whose session differs from GetActiveSession's result is killed. A result
            // of 0 or -2 therefore also takes in instances in the user's session.
            var activeSessionId = GetActiveSession();
            var proceesByName = GetProcessesByName(processName);
            IEnumerable<Process> processes;
            if (args != null)
            {
                // The command line must end with args, ignoring case (StartInfo is empty for a
                // process that was found rather than started).
                processes = proceesByName.Where(process => process.GetCommandLine().EndsWith(args, StringComparison.OrdinalIgnoreCase));
            }
            else
            {
                processes = proceesByName;
            }

            if (processes == null)
            {
                log.DebugFormat("didn't find process \"{0}\" on non-active session", processName);
                return;
            }

            // Both Where filters are lazy and are evaluated again, once by Any and once by the
            // foreach.
            var nonActiveProcesses =
                processes.Where(process => process.SessionId != activeSessionId);
            if (nonActiveProcesses.Any())
            {
                log.Debug("Other clients that running on a not-active sesions:");

                foreach (var process in nonActiveProcesses)
                {
                    log.DebugFormat("\t{0}\t PID:{1}\t Session ID:{2}", process.ProcessName, process.Id,
                        process.SessionId);
                    try
                    {
                        try
                        {
                            log.DebugFormat("killing {0}...", process.Id);
                            // killProcessFunc gets the process id and replaces Process.Kill. A
                            // throw from either is logged, and the remaining processes are still
                            // handled.
                            if (killProcessFunc != null)
                            {
                                killProcessFunc(process.Id);
                            }
                            else
                            {
                                process.Kill();
                            }

                            log.Debug("killed successfully.");
                        }
                        catch (Exception ex)
                        {
                            log.Error("Failed to kill the process!", ex);
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }

                }
            }
        }

        /// <summary>
        /// cmd "taskkill" wrapper
        /// </summary>
        public static void ProcessKill(string name, bool bForce, bool bTree)
        {
            // Starts taskkill by image name and returns without waiting for it or reading its
            // result. Quotes are removed so name cannot close the quoted /IM value.
            var szF = "";
            if (bForce)
                szF = "/F";
            var szTree = "";
            if (bTree)
                szTree = "/T";

            try
            {

                var procInfo = new ProcessStartInfo
                {
                    FileName = "taskkill",
                    Arguments = string.Format("{0} {1} /IM \"{2}\"", szF, szTree, name?.Replace("\"", string.Empty)),
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                    UseShellExecute = false
                };

                log.DebugFormat("Raunning \"{0}\" {1}", procInfo.FileName, procInfo.Arguments);
                Process.Start(procInfo);
            }
            catch (Exception ex)
            {
                log.Error("", ex);
            }
        }

        /// <summary>
        /// kill process by id
        /// </summary>
        public static int ProcessKillById(int pid, bool bForce, bool bTree)
        {
            // Unlike ProcessKill, this waits for taskkill, returns its exit code and lets
            // exceptions reach the caller. Pid 1234 with force and tree gives: /F /T /FI "PID eq
            // 1234".
            var szF = "";
            if (bForce)
                szF = "/F";
            var szTree = "";
            if (bTree)
                szTree = "/T";

            try
            {
                var procInfo = new ProcessStartInfo
                {
                    FileName = "taskkill",
                    Arguments = string.Format(" {0} {1} /FI \"PID eq {2}\"", szF, szTree, pid),
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                    UseShellExecute = false
                };

                log.DebugFormat("Raunning \"{0}\" {1}", procInfo.FileName, procInfo.Arguments);
                var proc = new Process
                {
                    StartInfo = procInfo
                };
                proc.Start();
                proc.WaitForExit();
                return proc.ExitCode;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Kills children before the parent, depth first, finding them through WMI by
        /// ParentProcessID. The pid 0 check stops the recursion at the System Idle Process, whose
        /// ParentProcessID is also 0. Only ArgumentException, raised when the pid is already gone,
        /// is swallowed.
        /// </summary>
        private static void KillProcessAndChildren(int pid)
        {
            if (pid == 0)
            {
                return;
            }
            var searcher = new ManagementObjectSearcher
                    ("Select * From Win32_Process Where ParentProcessID=" + pid);
            var moc = searcher.Get();
            foreach (ManagementObject mo in moc)
            {
                KillProcessAndChildren(Convert.ToInt32(mo["ProcessID"]));
            }
            try
            {
                var proc = Process.GetProcessById(pid);
                proc.Kill();
            }
            catch (ArgumentException)
            {
                // Process already exited.
            }
        }

        /// <summary>
        /// Process.GetProcessesByName; off Windows also the .NET programs of that name, which a runtime
        /// (mono) runs: the system names them after the runtime, and only their command line names them.
        /// </summary>
        public static Process[] GetProcessesByName(string processName)
        {
            var processes = Process.GetProcessesByName(processName);
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return processes;
            }
            return processes.Concat(Process.GetProcesses().Where(process =>
            {
                var program = process.GetCommandLine().Split(' ').Skip(1).FirstOrDefault(arg => arg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase));
                return program != null && string.Equals(System.IO.Path.GetFileNameWithoutExtension(program.Replace('\\', '/')), processName, StringComparison.OrdinalIgnoreCase);
            })).ToArray();
        }

        public static Process[] GetProcessesByNameAndUsername(string processName, string username, string domain = null)
        {
            var result = new List<Process>();

            var processes = GetProcessesByName(processName);
            foreach (var process in processes)
            {
                var pUser = process.GetProcessUsername(!String.IsNullOrEmpty(domain));
                var givenUser = username;
                if (!string.IsNullOrEmpty(domain))
                {
                    givenUser = String.Format("{0}\\{1}", domain, username);
                }
                if (String.Equals(pUser, givenUser, StringComparison.OrdinalIgnoreCase))
                {
                    result.Add(process);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// https://pinvoke.net/default.aspx/user32/GetWindowThreadProcessId.html
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowThreadProcessId(IntPtr hWnd, out uint ProcessId);
        /// <summary>
        /// https://pinvoke.net/default.aspx/user32.GetForegroundWindow
        /// </summary>
        [DllImport("user32.dll", SetLastError = false)]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// GetProcessById throws ArgumentException if the foreground window's process has exited in
        /// between.
        /// </summary>
        public static string GetActiveProcessFileName()
        {
            uint activeProcessId;
            GetWindowThreadProcessId(GetForegroundWindow(), out activeProcessId);
            var p = Process.GetProcessById((int)activeProcessId);
            string name = p.GetExecutablePath();
            log.DebugFormat("Active process ({0}) - {1}", p.Id, name);
            return name;
        }

        /// <summary>
        /// Get current active process id
        /// </summary>
        public static uint GetActiveProcessId()
        {
            uint activeProcessId;
            // Only the process id output is used; the returned thread id is ignored.
            GetWindowThreadProcessId(GetForegroundWindow(), out activeProcessId);
            return activeProcessId;
        }

        /// <summary>
        /// Check if there is Logon UI running
        /// only true when the device is offline or user in not logged in
        /// when online this process is not running
        /// </summary>
        public static bool IsLogonUIExists()
        {
            var process = Process.GetProcessesByName("LogonUI");
            if (process.Length > 0)
            {
                return true;
            }

            return false;
        }
    }
}
