// Stand-in for the Cassia library (not served): the local server's sessions read through wtsapi32
// (WTSEnumerateSessions and WTSQuerySessionInformation). Off Windows wtsapi32 is absent and the calls throw.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Cassia
{
    internal class LocalTerminalServer : ITerminalServer
    {
        private static readonly IntPtr WTS_CURRENT_SERVER_HANDLE = IntPtr.Zero;
        private bool opened;

        public void Open()
        {
            // The local server needs no WTSOpenServer handle.
            opened = true;
        }

        public IList<ITerminalServicesSession> GetSessions()
        {
            if (!opened)
            {
                throw new InvalidOperationException("The server is not open.");
            }
            var result = new List<ITerminalServicesSession>();
            IntPtr ppSessionInfo = IntPtr.Zero;
            int count = 0;
            if (!NativeMethods.WTSEnumerateSessions(WTS_CURRENT_SERVER_HANDLE, 0, 1, out ppSessionInfo, out count))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            try
            {
                int size = Marshal.SizeOf(typeof(NativeMethods.WTS_SESSION_INFO));
                for (int i = 0; i < count; i++)
                {
                    var info = (NativeMethods.WTS_SESSION_INFO)Marshal.PtrToStructure(ppSessionInfo + i * size, typeof(NativeMethods.WTS_SESSION_INFO));
                    result.Add(ReadSession(info));
                }
            }
            finally
            {
                NativeMethods.WTSFreeMemory(ppSessionInfo);
            }
            return result;
        }

        private static TerminalServicesSession ReadSession(NativeMethods.WTS_SESSION_INFO info)
        {
            var session = new TerminalServicesSession
            {
                SessionId = info.SessionId,
                WindowStationName = info.pWinStationName,
                ConnectionState = (ConnectionState)info.State,
                UserName = QueryString(info.SessionId, NativeMethods.WTS_INFO_CLASS.WTSUserName),
                ClientName = QueryString(info.SessionId, NativeMethods.WTS_INFO_CLASS.WTSClientName),
            };
            IntPtr buffer;
            int bytes;
            if (NativeMethods.WTSQuerySessionInformation(WTS_CURRENT_SERVER_HANDLE, info.SessionId, NativeMethods.WTS_INFO_CLASS.WTSSessionInfo, out buffer, out bytes))
            {
                try
                {
                    var wtsInfo = (NativeMethods.WTSINFO)Marshal.PtrToStructure(buffer, typeof(NativeMethods.WTSINFO));
                    // Times are FILETIMEs; 0 means "not set".
                    session.LoginTime = wtsInfo.LogonTime == 0 ? (DateTime?)null : DateTime.FromFileTime(wtsInfo.LogonTime);
                    session.IdleTime = wtsInfo.LastInputTime == 0 || wtsInfo.CurrentTime == 0
                        ? TimeSpan.Zero
                        : TimeSpan.FromTicks(Math.Max(0, wtsInfo.CurrentTime - wtsInfo.LastInputTime));
                }
                finally
                {
                    NativeMethods.WTSFreeMemory(buffer);
                }
            }
            return session;
        }

        private static string QueryString(int sessionId, NativeMethods.WTS_INFO_CLASS infoClass)
        {
            IntPtr buffer;
            int bytes;
            if (!NativeMethods.WTSQuerySessionInformation(WTS_CURRENT_SERVER_HANDLE, sessionId, infoClass, out buffer, out bytes))
            {
                return null;
            }
            try
            {
                return Marshal.PtrToStringUni(buffer);
            }
            finally
            {
                NativeMethods.WTSFreeMemory(buffer);
            }
        }

        public void Dispose()
        {
            opened = false;
        }

        private class TerminalServicesSession : ITerminalServicesSession
        {
            public string UserName { get; set; }
            public TimeSpan IdleTime { get; set; }
            public ConnectionState ConnectionState { get; set; }
            public string WindowStationName { get; set; }
            public int SessionId { get; set; }
            public DateTime? LoginTime { get; set; }
            public string ClientName { get; set; }
        }
    }
}
