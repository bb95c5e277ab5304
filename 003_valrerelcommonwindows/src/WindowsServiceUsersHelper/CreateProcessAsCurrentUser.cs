using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using log4net;
using valrerel.common.windows.ProcessTools;

namespace valrerel.common.windows.WindowsServiceUsersHelper
{
    /// <summary>
    /// Starts a program as the user logged on to a session, from a service running as SYSTEM
    /// (WTSQueryUserToken needs that).
    /// </summary>
    public static class CreateProcessAsCurrentUser
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CreateProcessAsCurrentUser));

        /// <summary>
        /// Starts appPath with cmdLine as the user of the session sessionIdDelegate names (default:
        /// the active console session), on winsta0\default. runElevated takes the user's linked
        /// (elevated) token when UAC split it; wait blocks until the program exits. Returns false
        /// when the user's token can't be had or the start fails.
        /// </summary>
        public static bool StartProcessAsCurrentUser(string appPath, string cmdLine = null, bool runElevated = false,
            bool wait = true, Func<uint> sessionIdDelegate = null)
        {
            IntPtr userToken = IntPtr.Zero, primaryToken = IntPtr.Zero, env = IntPtr.Zero;
            var pi = new PInvokeCreateProcessAsUser.PROCESS_INFORMATION();
            try
            {
                uint sessionId = sessionIdDelegate != null ? sessionIdDelegate() : WTSGetActiveConsoleSessionId();
                if (!PInvokeWtsApi.WTSQueryUserToken(sessionId, out userToken))
                {
                    log.ErrorFormat("WTSQueryUserToken({0}) failed: {1}", sessionId, new Win32Exception(Marshal.GetLastWin32Error()).Message);
                    return false;
                }

                if (runElevated)
                {
                    IntPtr linkedToken;
                    int returned;
                    if (GetTokenInformation(userToken, TokenLinkedToken, out linkedToken, IntPtr.Size, out returned))
                    {
                        PInvokeCreateProcessAsUser.CloseHandle(userToken);
                        userToken = linkedToken;
                    }
                }

                var sa = new PInvokeCreateProcessAsUser.SECURITY_ATTRIBUTES();
                sa.nLength = (uint)Marshal.SizeOf(sa);
                if (!PInvokeCreateProcessAsUser.DuplicateTokenEx(userToken, MAXIMUM_ALLOWED, ref sa,
                        (int)PInvokeCreateProcessAsUser.TOKEN_TYPE.TokenPrimary,
                        (int)PInvokeCreateProcessAsUser.SECURITY_IMPERSONATION_LEVEL.SecurityImpersonation,
                        ref primaryToken))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

                if (!PInvokeCreateProcessAsUser.CreateEnvironmentBlock(out env, primaryToken, false))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

                var si = new PInvokeCreateProcessAsUser.STARTUPINFO();
                si.cb = Marshal.SizeOf(si);
                si.lpDesktop = @"winsta0\default";
                si.dwFlags = STARTF_USESHOWWINDOW;
                si.wShowWindow = SW_SHOW;

                var commandLine = $"\"{appPath}\" {cmdLine}";
                if (!PInvokeCreateProcessAsUser.CreateProcessAsUser(primaryToken, appPath, commandLine, IntPtr.Zero, IntPtr.Zero, false,
                        (uint)(PInvokeCreateProcessAsUser.EProcessCreationFlag.CREATE_UNICODE_ENVIRONMENT
                               | PInvokeCreateProcessAsUser.EProcessCreationFlag.CREATE_NEW_CONSOLE),
                        env, Path.GetDirectoryName(appPath), ref si, out pi))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

                log.DebugFormat("Started {0} (pid {1}) in session {2}", commandLine, pi.dwProcessId, sessionId);
                if (wait)
                {
                    WaitForSingleObject(pi.hProcess, INFINITE);
                }
                return true;
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                // a host without sessions and tokens (wtsapi32, advapi32, kernel32) has one session and
                // one user: the program starts there as an ordinary process
                var process = CreateProcessAsSystemWithUI.StartOrdinaryProcess(appPath, cmdLine, Path.GetDirectoryName(appPath));
                if (process != null && wait)
                {
                    process.WaitForExit();
                }
                return process != null;
            }
            finally
            {
                if (pi.hThread != IntPtr.Zero) PInvokeCreateProcessAsUser.CloseHandle(pi.hThread);
                if (pi.hProcess != IntPtr.Zero) PInvokeCreateProcessAsUser.CloseHandle(pi.hProcess);
                if (env != IntPtr.Zero) PInvokeCreateProcessAsUser.DestroyEnvironmentBlock(env);
                if (primaryToken != IntPtr.Zero) PInvokeCreateProcessAsUser.CloseHandle(primaryToken);
                if (userToken != IntPtr.Zero) PInvokeCreateProcessAsUser.CloseHandle(userToken);
            }
        }

        private const uint MAXIMUM_ALLOWED = 0x02000000;
        private const int TokenLinkedToken = 19;
        private const uint STARTF_USESHOWWINDOW = 0x00000001;
        private const short SW_SHOW = 5;
        private const uint INFINITE = 0xFFFFFFFF;

        [DllImport("kernel32.dll")]
        private static extern uint WTSGetActiveConsoleSessionId();

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool GetTokenInformation(IntPtr tokenHandle, int tokenInformationClass, out IntPtr tokenInformation, int tokenInformationLength, out int returnLength);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern uint WaitForSingleObject(IntPtr handle, uint milliseconds);
    }
}
