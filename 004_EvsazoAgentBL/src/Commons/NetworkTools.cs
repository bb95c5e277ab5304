using System.Linq;
using System.Net.NetworkInformation;

namespace Evsazo.Agent.Commons
{
    public static class NetworkTools
    {
        /// <summary>
        /// The MAC address ("aa:bb:cc:dd:ee:ff") of the first working network adapter that is not a loopback or
        /// tunnel, adapters that are up first; "" when there is none.
        /// </summary>
        public static string getMac()
        {
            var nic = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                .Where(n => n.GetPhysicalAddress().GetAddressBytes().Length == 6)
                .OrderBy(n => n.OperationalStatus == OperationalStatus.Up ? 0 : 1)
                .FirstOrDefault();
            if (nic == null)
                return "";
            return string.Join(":", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("x2")));
        }
    }
}
