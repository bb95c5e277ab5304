using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using log4net;

namespace valrerel.common.windows.WindowsServiceUsersHelper
{
    /// <summary>
    /// Starts a program as SYSTEM on a desktop of an interactive session, from a service running in
    /// session 0. The token is either the session's winlogon.exe token or the service's own token
    /// moved into the session.
    /// </summary>
    public static class CreateProcessAsSystemWithUI
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CreateProcessAsSystemWithUI));

        [StructLayout(LayoutKind.Sequential)]
        public struct PROCESS_INFORMATION
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public uint dwProcessId;
            public uint dwThreadId;
        }

        /// <summary>
        /// Starts fileName with arguments in the session (-1: the active console session) on
        /// winsta0\{desktop} ("default" or "Winlogon"). useWinlogonToken takes the token of the
        /// session's winlogon.exe; otherwise this process's token is given the session. Returns the
        /// started process, or null when it could not be started; pi receives its ids.
        /// </summary>
        public static Process StartProcess(string fileName, string arguments, string workingDirectory,
            ref PROCESS_INFORMATION pi, bool visible, bool useWinlogonToken, string desktop = "default",
            IntPtr? environmentBlock = null, int sessionId = -1)
        {
            IntPtr sourceToken = IntPtr.Zero, primaryToken = IntPtr.Zero, env = IntPtr.Zero;
            try
            {
                int session = sessionId >= 0 ? sessionId : (int)WTSGetActiveConsoleSessionId();

                if (useWinlogonToken)
                {
                    var winlogon = Process.GetProcessesByName("winlogon").FirstOrDefault(p => p.SessionId == session);
                    if (winlogon == null)
                    {
                        log.ErrorFormat("No winlogon.exe in session {0}", session);
                        return null;
                    }
                    if (!OpenProcessToken(winlogon.Handle, TOKEN_DUPLICATE, out sourceToken))
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    }
                }
                else if (!OpenProcessToken(Process.GetCurrentProcess().Handle, TOKEN_DUPLICATE, out sourceToken))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

                var sa = new ProcessTools.PInvokeCreateProcessAsUser.SECURITY_ATTRIBUTES();
                sa.nLength = (uint)Marshal.SizeOf(sa);
                if (!ProcessTools.PInvokeCreateProcessAsUser.DuplicateTokenEx(sourceToken, MAXIMUM_ALLOWED, ref sa,
                        (int)ProcessTools.PInvokeCreateProcessAsUser.TOKEN_TYPE.TokenPrimary,
                        (int)ProcessTools.PInvokeCreateProcessAsUser.SECURITY_IMPERSONATION_LEVEL.SecurityIdentification,
                        ref primaryToken))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

                if (!useWinlogonToken && !SetTokenInformation(primaryToken, TokenSessionId, ref session, sizeof(int)))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

                if (environmentBlock.HasValue)
                {
                    env = environmentBlock.Value;
                }
                else if (!ProcessTools.PInvokeCreateProcessAsUser.CreateEnvironmentBlock(out env, primaryToken, false))
                {
                    env = IntPtr.Zero;
                }

                var si = new ProcessTools.PInvokeCreateProcessAsUser.STARTUPINFO();
                si.cb = Marshal.SizeOf(si);
                si.lpDesktop = @"winsta0\" + desktop;
                si.dwFlags = STARTF_USESHOWWINDOW;
                si.wShowWindow = (short)(visible ? SW_SHOW : SW_HIDE);

                uint flags = (uint)(ProcessTools.PInvokeCreateProcessAsUser.EProcessCreationFlag.NORMAL_PRIORITY_CLASS
                                    | ProcessTools.PInvokeCreateProcessAsUser.EProcessCreationFlag.CREATE_UNICODE_ENVIRONMENT
                                    | (visible
                                        ? ProcessTools.PInvokeCreateProcessAsUser.EProcessCreationFlag.CREATE_NEW_CONSOLE
                                        : ProcessTools.PInvokeCreateProcessAsUser.EProcessCreationFlag.CREATE_NO_WINDOW));

                var commandLine = $"\"{fileName}\" {arguments}";
                if (!CreateProcessAsUser(primaryToken, null, commandLine, IntPtr.Zero, IntPtr.Zero, false, flags, env,
                        string.IsNullOrEmpty(workingDirectory) ? null : workingDirectory, ref si, out pi))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

                log.DebugFormat("Started {0} (pid {1}) in session {2} on {3}", commandLine, pi.dwProcessId, session, si.lpDesktop);
                ProcessTools.PInvokeCreateProcessAsUser.CloseHandle(pi.hThread);
                ProcessTools.PInvokeCreateProcessAsUser.CloseHandle(pi.hProcess);
                return Process.GetProcessById((int)pi.dwProcessId);
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                // a host without sessions and tokens (wtsapi32, advapi32, kernel32) has one session:
                // the program starts there as an ordinary process
                return StartOrdinaryProcess(fileName, arguments, workingDirectory);
            }
            catch (Exception e)
            {
                log.Error($"Failed to start \"{fileName}\" {arguments}", e);
                return null;
            }
            finally
            {
                if (env != IntPtr.Zero && !environmentBlock.HasValue)
                    ProcessTools.PInvokeCreateProcessAsUser.DestroyEnvironmentBlock(env);
                if (primaryToken != IntPtr.Zero)
                    ProcessTools.PInvokeCreateProcessAsUser.CloseHandle(primaryToken);
                if (sourceToken != IntPtr.Zero)
                    ProcessTools.PInvokeCreateProcessAsUser.CloseHandle(sourceToken);
            }
        }

        /// <summary>
        /// Starts fileName in this process's session as this process's user; null when it could not be started.
        /// </summary>
        internal static Process StartOrdinaryProcess(string fileName, string arguments, string workingDirectory)
        {
            try
            {
                var process = Process.Start(new ProcessStartInfo(fileName, arguments) { WorkingDirectory = workingDirectory ?? "", UseShellExecute = false });
                log.DebugFormat("Started \"{0}\" {1} (pid {2})", fileName, arguments, process.Id);
                return process;
            }
            catch (Exception e)
            {
                log.Error($"Failed to start \"{fileName}\" {arguments}", e);
                return null;
            }
        }

        private const uint TOKEN_DUPLICATE = 0x0002;
        private const uint MAXIMUM_ALLOWED = 0x02000000;
        private const int TokenSessionId = 12;
        private const uint STARTF_USESHOWWINDOW = 0x00000001;
        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;

        [DllImport("kernel32.dll")]
        private static extern uint WTSGetActiveConsoleSessionId();

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr processHandle, uint desiredAccess, out IntPtr tokenHandle);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool SetTokenInformation(IntPtr tokenHandle, int tokenInformationClass, ref int tokenInformation, int tokenInformationLength);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool CreateProcessAsUser(IntPtr hToken, string lpApplicationName, string lpCommandLine,
            IntPtr lpProcessAttributes, IntPtr lpThreadAttributes, bool bInheritHandles, uint dwCreationFlags,
            IntPtr lpEnvironment, string lpCurrentDirectory, ref ProcessTools.PInvokeCreateProcessAsUser.STARTUPINFO lpStartupInfo,
            out PROCESS_INFORMATION lpProcessInformation);
    }
}
