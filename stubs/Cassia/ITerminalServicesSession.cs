// Stand-in for the Cassia library (not served): one terminal-services session.
using System;

namespace Cassia
{
    public interface ITerminalServicesSession
    {
        string UserName { get; }
        TimeSpan IdleTime { get; }
        ConnectionState ConnectionState { get; }
        string WindowStationName { get; }
        int SessionId { get; }
        DateTime? LoginTime { get; }
        string ClientName { get; }
    }
}
