/*
 * Holds a snapshot of one Windows terminal-services session: its user, connection state, station
 * name, session id, login time and client name. It is built either from a Cassia session, which is
 * also kept for later queries, or from individual values.
 */
using Cassia;
using System;
using System.Linq;

namespace valrerel.common.windows.WindowsUsers
{
    public class WindowsActiveUser
    {


        /// <summary>
        /// The session's values are first copied through the value constructor, and only then is
        /// the session object itself stored.
        /// </summary>
        public WindowsActiveUser(ITerminalServicesSession cassiaSession) :
            this( cassiaSession.UserName, cassiaSession.IdleTime, cassiaSession.ConnectionState, cassiaSession.WindowStationName, cassiaSession.SessionId, cassiaSession.LoginTime, cassiaSession.ClientName)
        {
            CassiaSession = cassiaSession;
            
        }

        public WindowsActiveUser(string userName, TimeSpan idleTime, ConnectionState connectionState, string windowStationName, int sessionId, DateTime? loginTime, string clientName)
        {
            UserName = userName;
            ConnectionState = connectionState;
            WindowStationName = windowStationName;
            SessionId = sessionId;
            LoginTime = loginTime;
            ClientName = clientName;

            // A session that is Active or Connected counts as in use, so its idle time is set to
            // null and IsConnected to true; in any other state the reported idle time is kept.
            if (ConnectionState == ConnectionState.Active || ConnectionState == ConnectionState.Connected)
            {
                IdleTime = null;
                IsConnected = true;
            }
            else {
                IdleTime = idleTime;
                IsConnected = false;
            }
            // A non-empty client name marks the session as a remote desktop session.
            IsRdp = !string.IsNullOrEmpty(ClientName);
        }

        public string UserName { get; set; }
        public TimeSpan? IdleTime { get; set; }
        public ConnectionState ConnectionState { get; set; }
        public string WindowStationName { get; set; }
        public int SessionId { get; set; }
        public DateTime? LoginTime { get; set; }
        public string ClientName { get; set; }
        public bool IsRdp { get; private set; } = false;
        public ITerminalServicesSession CassiaSession { get; private set; } = null;
        public bool IsConnected { get; private set; } = false;

        public int GetNumOfProcesses()
        {
            // Every process on the machine is enumerated on each call, and those whose session id
            // equals this session's are counted.
            return System.Diagnostics.Process.GetProcesses().Where(p => p.SessionId == SessionId).Count();
        }
    }
}
