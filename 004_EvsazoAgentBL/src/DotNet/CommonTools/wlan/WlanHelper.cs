using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Evsazo.Agent.BL.DotNet.CommonTools.wlan
{
    /// <summary>
    /// The Wi-Fi state of the first wireless interface through the Native Wifi API (wlanapi.dll).
    /// Where the API is missing (no WLAN service) the calls throw; callers treat that as no Wi-Fi.
    /// </summary>
    public static class WlanHelper
    {
        private const int ERROR_SUCCESS = 0;
        private const int WLAN_INTERFACE_STATE_CONNECTED = 1;
        private const int wlan_intf_opcode_radio_state = 4;
        private const int wlan_intf_opcode_current_connection = 7;
        private const int dot11_radio_state_on = 1;

        [DllImport("wlanapi.dll")]
        private static extern int WlanOpenHandle(uint dwClientVersion, IntPtr pReserved, out uint pdwNegotiatedVersion, out IntPtr phClientHandle);

        [DllImport("wlanapi.dll")]
        private static extern int WlanCloseHandle(IntPtr hClientHandle, IntPtr pReserved);

        [DllImport("wlanapi.dll")]
        private static extern int WlanEnumInterfaces(IntPtr hClientHandle, IntPtr pReserved, out IntPtr ppInterfaceList);

        [DllImport("wlanapi.dll")]
        private static extern int WlanQueryInterface(IntPtr hClientHandle, ref Guid pInterfaceGuid, int opCode, IntPtr pReserved,
            out int pdwDataSize, out IntPtr ppData, out int pWlanOpcodeValueType);

        [DllImport("wlanapi.dll")]
        private static extern void WlanFreeMemory(IntPtr pMemory);

        /// <summary>
        /// True when a wireless interface exists and its radio is on (software and hardware).
        /// </summary>
        public static bool IsWifiEnabled()
        {
            return WithFirstInterface((handle, guid, state) =>
            {
                IntPtr data;
                if (WlanQueryInterface(handle, ref guid, wlan_intf_opcode_radio_state, IntPtr.Zero, out int size, out data, out int type) != ERROR_SUCCESS)
                    return true; // an interface exists; its radio state is not reported
                try
                {
                    // WLAN_RADIO_STATE: dwNumberOfPhys, then per PHY {dwPhyIndex, software state, hardware state}
                    int phys = Marshal.ReadInt32(data);
                    for (int i = 0; i < phys; i++)
                    {
                        int software = Marshal.ReadInt32(data, 4 + i * 12 + 4);
                        int hardware = Marshal.ReadInt32(data, 4 + i * 12 + 8);
                        if (software == dot11_radio_state_on && hardware == dot11_radio_state_on)
                            return true;
                    }
                    return false;
                }
                finally
                {
                    WlanFreeMemory(data);
                }
            }, false);
        }

        /// <summary>
        /// The profile name of the current connection; null when not connected.
        /// </summary>
        public static string GetConnectedSsid()
        {
            return WithConnection(data =>
            {
                // WLAN_CONNECTION_ATTRIBUTES: isState (4), wlanConnectionMode (4), strProfileName (WCHAR[256]), ...
                return Marshal.PtrToStringUni(IntPtr.Add(data, 8));
            }, null);
        }

        /// <summary>
        /// The link quality of the current connection, 0..100; -1 when not connected.
        /// </summary>
        public static int GetSignalQuality()
        {
            return WithConnection(data =>
            {
                // after isState, mode, profile name (512), then WLAN_ASSOCIATION_ATTRIBUTES:
                // DOT11_SSID (4 + 32), DOT11_BSS_TYPE (4), DOT11_MAC_ADDRESS (6 + 2 padding), DOT11_PHY_TYPE (4),
                // uDot11PhyIndex (4), wlanSignalQuality (4)
                int associationOffset = 8 + 512;
                int qualityOffset = associationOffset + 36 + 4 + 8 + 4 + 4;
                return Marshal.ReadInt32(data, qualityOffset);
            }, -1);
        }

        /// <summary>
        /// The quality 0..100 spread evenly over levels 0..numLevels-1.
        /// </summary>
        public static int CalculateSignalLevel(int quality, int numLevels)
        {
            if (numLevels <= 1) return 0;
            if (quality <= 0) return 0;
            if (quality >= 100) return numLevels - 1;
            return (int)(quality * (numLevels - 1) / 100.0);
        }

        private static T WithConnection<T>(Func<IntPtr, T> read, T notConnected)
        {
            return WithFirstInterface((handle, guid, state) =>
            {
                if (state != WLAN_INTERFACE_STATE_CONNECTED)
                    return notConnected;
                IntPtr data;
                if (WlanQueryInterface(handle, ref guid, wlan_intf_opcode_current_connection, IntPtr.Zero, out int size, out data, out int type) != ERROR_SUCCESS)
                    return notConnected;
                try
                {
                    return read(data);
                }
                finally
                {
                    WlanFreeMemory(data);
                }
            }, notConnected);
        }

        private static T WithFirstInterface<T>(Func<IntPtr, Guid, int, T> action, T none)
        {
            int rc = WlanOpenHandle(2, IntPtr.Zero, out uint version, out IntPtr handle);
            if (rc != ERROR_SUCCESS)
                throw new InvalidOperationException("WlanOpenHandle failed: " + rc);
            try
            {
                if (WlanEnumInterfaces(handle, IntPtr.Zero, out IntPtr list) != ERROR_SUCCESS)
                    return none;
                try
                {
                    // WLAN_INTERFACE_INFO_LIST: dwNumberOfItems, dwIndex, then WLAN_INTERFACE_INFO
                    // {Guid (16), strInterfaceDescription (WCHAR[256]), isState (4)}
                    int count = Marshal.ReadInt32(list);
                    if (count == 0)
                        return none;
                    IntPtr first = IntPtr.Add(list, 8);
                    Guid guid = (Guid)Marshal.PtrToStructure(first, typeof(Guid));
                    int state = Marshal.ReadInt32(first, 16 + 512);
                    return action(handle, guid, state);
                }
                finally
                {
                    WlanFreeMemory(list);
                }
            }
            finally
            {
                WlanCloseHandle(handle, IntPtr.Zero);
            }
        }
    }
}
