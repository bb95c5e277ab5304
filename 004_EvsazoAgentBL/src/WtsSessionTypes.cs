/*
 * Managed declarations of Windows Terminal Services session types for platform invoke: connection
 * states, one record per enumerated session, and the info classes used to query a session.
 */
using System;
using System.Runtime.InteropServices;

internal enum WTS_CONNECTSTATE_CLASS
{
    /// <summary>
    /// Values count up from zero in this order to match the native constants, so members must not
    /// be reordered.
    /// </summary>
    WTSActive,
    WTSConnected,
    WTSConnectQuery,
    WTSShadow,
    WTSDisconnected,
    WTSIdle,
    WTSListen,
    WTSReset,
    WTSDown,
    WTSInit
}

[StructLayout(LayoutKind.Sequential)]
internal struct WTS_SESSION_INFO
{
    public Int32 SessionID;

    /// <summary>
    /// LPStr marshals an ANSI string pointer, which matches the ANSI form of the native record.
    /// </summary>
    [MarshalAs(UnmanagedType.LPStr)]
    public String pWinStationName;

    public WTS_CONNECTSTATE_CLASS State;
}

//http://msdn.microsoft.com/en-us/library/windows/desktop/ms682434(v=vs.85).aspx
internal enum WTS_INFO_CLASS
{
    /// <summary>
    /// The same ordinal rule applies: each member's implicit value is its position counted from
    /// zero.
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
