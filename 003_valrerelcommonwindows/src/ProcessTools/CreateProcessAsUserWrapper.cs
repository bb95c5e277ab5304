/*
 * Starts a program in the interactive session of the logged-on user. LaunchChildProcess enumerates
 * terminal sessions and takes the first active session whose user token can be queried.
 * DuplicateToken turns that token into a primary token, GetEnvironmentBlock builds the user's
 * environment, and CreateProcessAsUser starts the program on the default desktop. DuplicateToken
 * takes ownership of the queried token and closes it; the duplicate is closed after the launch,
 * and the environment block is released in the finally block. Failures are logged, not thrown, and
 * the outcome is returned as a bool.
 */
using System;
using System.Runtime.InteropServices;
using log4net;

namespace valrerel.common.windows.ProcessTools
{
    public class CreateProcessAsUserWrapper
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CreateProcessAsUserWrapper));

        /// <summary>
        /// Returns true only when CreateProcessAsUser succeeded. ChildProcName is passed as the
        /// application name with no command line, so CreateProcessAsUser does not search the PATH
        /// for it.
        /// </summary>
        public static bool LaunchChildProcess(string ChildProcName)
        {
            IntPtr pSessionInfo = IntPtr.Zero;
            uint sessionCount = 0;
            IntPtr envBlock = IntPtr.Zero;

            bool launchResult = false;
            try
            {
                // Get the active session IDs in the system.
                if (PInvokeWtsApi.WTSEnumerateSessions(
                    IntPtr.Zero,
                    0,
                    1,
                    ref pSessionInfo,
                    ref sessionCount))
                {
                    // The session records lie back to back in the buffer that WTSEnumerateSessions
                    // returns, so record 2 starts at pSessionInfo + 2 * SizeOf(WTS_SESSION_INFO).
                    for (int i = 0; i < sessionCount; i++)
                    {
                        PInvokeWtsApi.WTS_SESSION_INFO sessionInfo =
                            (PInvokeWtsApi.WTS_SESSION_INFO)Marshal.PtrToStructure
                            (pSessionInfo + i * Marshal.SizeOf(typeof(PInvokeWtsApi.WTS_SESSION_INFO)),
                            typeof(PInvokeWtsApi.WTS_SESSION_INFO));
                        // Only sessions in the active state are tried; disconnected and idle
                        // sessions are skipped.
                        if (PInvokeWtsApi.WTS_CONNECTSTATE_CLASS.WTSActive == sessionInfo.State)
                        {
                            // If the current session is active try to launch process.
                            log.DebugFormat("{0} is the active sessionID.", sessionInfo.SessionID);

                            IntPtr hUserToken = IntPtr.Zero;
                            // WTSQueryUserToken needs the caller to hold the TCB privilege, as a
                            // LocalSystem service does. If the call fails, the loop moves on to
                            // the next active session.
                            if (PInvokeWtsApi.WTSQueryUserToken(sessionInfo.SessionID, out hUserToken))
                            {
                                log.Debug("Launch the child process interactively; with the token of the logged-on user.");

                                PInvokeCreateProcessAsUser.STARTUPINFO startInfo;
                                PInvokeCreateProcessAsUser.PROCESS_INFORMATION procInfo;

                                startInfo = new PInvokeCreateProcessAsUser.STARTUPINFO();
                                // Names the interactive window station and its default desktop, so
                                // the child's windows appear to the user.
                                startInfo.lpDesktop = @"winsta0\default";
                                startInfo.cb = Marshal.SizeOf(typeof(PInvokeCreateProcessAsUser.STARTUPINFO));

                                // DuplicateToken closes hUserToken itself, so hUserToken must not
                                // be closed again here.
                                IntPtr hDupedToken = DuplicateToken(hUserToken);
                                // Retrieved for that user via CreateEnvironmentBlock().
                                envBlock = GetEnvironmentBlock(hDupedToken);

                                // Process will run on active desktop.
                                bool result = PInvokeCreateProcessAsUser.CreateProcessAsUser(
                                    hDupedToken,
                                    ChildProcName,
                                    null,
                                    IntPtr.Zero,
                                    IntPtr.Zero,
                                    false,
                                    (uint)PInvokeCreateProcessAsUser.EProcessCreationFlag.CREATE_UNICODE_ENVIRONMENT,
                                    envBlock,
                                    null,
                                    ref startInfo,
                                    out procInfo);

                                if (result)
                                {
                                    launchResult = true;

                                    log.Debug("The child process creation is successful!");
                                    // Closing these handles does not end the child; they are
                                    // closed because nothing here waits on it.
                                    PInvokeCreateProcessAsUser.CloseHandle(procInfo.hThread);
                                    PInvokeCreateProcessAsUser.CloseHandle(procInfo.hProcess);
                                }
                                else
                                {
                                    // Read straight after the failing call, before another Win32
                                    // call can overwrite the last error.
                                    int error = Marshal.GetLastWin32Error();
                                    string message = string.Format("CreateProcessAsUser Error: {0}", error);
                                    log.ErrorFormat("CreateProcessAsUser failed! {0}", message);
                                }

                                PInvokeCreateProcessAsUser.CloseHandle(hDupedToken);
                                // The loop ends after the first session whose token was obtained,
                                // even when the launch failed, so at most one child is started.
                                break; // found the active session, no need to proceed further!
                            }
                            else
                            {
                                log.Error("WTSQueryUserToken failed!");
                            }
                        }
                    } // for
                    PInvokeWtsApi.WTSFreeMemory(pSessionInfo);
                }
                else
                {
                    log.Error("WTSEnumerateSessions failed!");
                }
                return launchResult;
            }
            catch (Exception ex)
            {
                log.Error("", ex);
                return false;
            }
            finally
            {
                // Runs after either return. envBlock is zero when no launch was tried or when
                // CreateEnvironmentBlock failed.
                if (envBlock != IntPtr.Zero)
                {
                    PInvokeCreateProcessAsUser.DestroyEnvironmentBlock(envBlock);
                }
            }
        }

        /// <summary>
        /// Returns the user's environment block, or IntPtr.Zero if creation failed or threw. With
        /// bInherit set to true, the block also takes in this process's environment variables.
        /// </summary>
        private static IntPtr GetEnvironmentBlock(IntPtr token)
        {
            IntPtr envBlock = IntPtr.Zero;
            try
            {
                bool retVal = PInvokeCreateProcessAsUser.CreateEnvironmentBlock(out envBlock, token, true);
                if (retVal == false)
                {
                    //Environment Block, things like common paths to My Documents etc.
                    //Will not be created if "false"
                    //It should not adversely affect CreateProcessAsUser.
                    string message = string.Format("CreateEnvironmentBlock Error: {0}", Marshal.GetLastWin32Error());
                    log.Debug(message);
                }
            }
            catch (Exception ex)
            {
                log.Error("", ex);
            }
            return envBlock;
        }

        /// <summary>
        /// Makes a primary token with assign-primary, duplicate and query rights, because
        /// CreateProcessAsUser needs a primary token. It always closes the token it was passed, and
        /// it returns IntPtr.Zero on failure, which the caller passes on unchanged.
        /// </summary>
        private static IntPtr DuplicateToken(IntPtr token)
        {
            IntPtr hDupedToken = IntPtr.Zero;
            PInvokeCreateProcessAsUser.SECURITY_ATTRIBUTES sa = new PInvokeCreateProcessAsUser.SECURITY_ATTRIBUTES();
            sa.nLength = (uint)Marshal.SizeOf(sa);

            bool retVal = PInvokeCreateProcessAsUser.DuplicateTokenEx(
                token,
                (uint)(PInvokeCreateProcessAsUser.ETokenRights.TOKEN_ASSIGN_PRIMARY
                       | PInvokeCreateProcessAsUser.ETokenRights.TOKEN_DUPLICATE
                       | PInvokeCreateProcessAsUser.ETokenRights.TOKEN_QUERY),
                ref sa,
                (int)PInvokeCreateProcessAsUser.SECURITY_IMPERSONATION_LEVEL.SecurityIdentification,
                (int)PInvokeCreateProcessAsUser.TOKEN_TYPE.TokenPrimary,
                ref hDupedToken
                );

            PInvokeCreateProcessAsUser.CloseHandle(token);

            if (!retVal)
            {
                string message = string.Format("DuplicateTokenEx Error: {0}", Marshal.GetLastWin32Error());
                log.Debug(message);
            }
            return hDupedToken;
        }
    }
}
