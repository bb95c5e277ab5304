using System;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace Evsazo.Agent.BL.Location
{
    /// <summary>
    /// Whether Windows lets apps use the device location, read from the privacy consent store
    /// (Settings > Privacy > Location): the machine switch, then the user's. A host without the
    /// consent store (no such key) has nothing to ask the user for, so it counts as granted.
    /// </summary>
    public static class DeviceLocation
    {
        private const string ConsentStoreKey =
            @"SOFTWARE\Microsoft\Windows\CurrentVersion\CapabilityAccessManager\ConsentStore\location";

        public static Task<bool> CheckLocationPermission()
        {
            return Task.Run(() => IsAllowed(Registry.LocalMachine) && IsAllowed(Registry.CurrentUser));
        }

        private static bool IsAllowed(RegistryKey root)
        {
            using (var key = root.OpenSubKey(ConsentStoreKey))
            {
                var value = key?.GetValue("Value") as string;
                return value == null || !value.Equals("Deny", StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
