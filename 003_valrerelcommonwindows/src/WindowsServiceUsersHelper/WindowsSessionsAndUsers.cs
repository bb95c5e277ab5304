using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace valrerel.common.windows.WindowsServiceUsersHelper
{
    /// <summary>
    /// Terminal-services session facts through wtsapi32.
    /// </summary>
    public static class WindowsSessionsAndUsers
    {
        /// <summary>
        /// The user logged on to the session, without domain; "SYSTEM" when nobody is (session 0,
        /// the logon screen).
        /// </summary>
        public static string GetUsernameBySessionId(int sessionId)
        {
            return GetUsernameBySessionId(sessionId, false);
        }

        public static string GetUsernameBySessionId(int sessionId, bool prependDomain)
        {
            string username;
            try
            {
                username = QuerySessionString(sessionId, WTS_INFO_CLASS.WTSUserName);
            }
            catch (DllNotFoundException)
            {
                // a host without terminal services has one session: this process's
                return Environment.UserName;
            }
            if (string.IsNullOrEmpty(username))
            {
                return "SYSTEM";
            }
            if (prependDomain)
            {
                var domain = QuerySessionString(sessionId, WTS_INFO_CLASS.WTSDomainName);
                if (!string.IsNullOrEmpty(domain))
                {
                    return domain + "\\" + username;
                }
            }
            return username;
        }

        /// <summary>
        /// The session this process runs in.
        /// </summary>
        public static int GetCurrentSessionId()
        {
            using (var current = Process.GetCurrentProcess())
            {
                return current.SessionId;
            }
        }

        private static string QuerySessionString(int sessionId, WTS_INFO_CLASS infoClass)
        {
            IntPtr buffer;
            int bytes;
            if (!WTSQuerySessionInformation(IntPtr.Zero, sessionId, infoClass, out buffer, out bytes))
            {
                return null;
            }
            try
            {
                return Marshal.PtrToStringUni(buffer);
            }
            finally
            {
                WTSFreeMemory(buffer);
            }
        }

        private enum WTS_INFO_CLASS
        {
            WTSUserName = 5,
            WTSDomainName = 7
        }

        [DllImport("wtsapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool WTSQuerySessionInformation(IntPtr hServer, int sessionId, WTS_INFO_CLASS wtsInfoClass, out IntPtr ppBuffer, out int pBytesReturned);

        [DllImport("wtsapi32.dll")]
        private static extern void WTSFreeMemory(IntPtr pMemory);
    }
}
