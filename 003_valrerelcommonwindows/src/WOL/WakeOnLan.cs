using System;
using System.Net;
using System.Net.Sockets;

namespace valrerel.common.windows.WOL
{

    public static class IPAddressExtensions
    {
        public static IPAddress GetBroadcastAddress(this IPAddress ipAddress, string subnetMask)
        {
            byte[] ipBytes = ipAddress.GetAddressBytes();
            byte[] subnetBytes = IPAddress.Parse(subnetMask).GetAddressBytes();

            if (ipBytes.Length != subnetBytes.Length)
                throw new ArgumentException("Lengths of IP address and subnet mask do not match.");

            byte[] broadcastAddress = new byte[ipBytes.Length];
            for (int i = 0; i < broadcastAddress.Length; i++)
            {
                broadcastAddress[i] = (byte)(ipBytes[i] | (subnetBytes[i] ^ 255));
            }
            return new IPAddress(broadcastAddress);
        }

        public static IPAddress GetNetworkAddress(this IPAddress address, IPAddress subnetMask)
        {
            byte[] ipAdressBytes = address.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();

            if (ipAdressBytes.Length != subnetMaskBytes.Length)
                throw new ArgumentException("Lengths of IP address and subnet mask do not match.");

            byte[] broadcastAddress = new byte[ipAdressBytes.Length];
            for (int i = 0; i < broadcastAddress.Length; i++)
            {
                broadcastAddress[i] = (byte)(ipAdressBytes[i] & (subnetMaskBytes[i]));
            }
            return new IPAddress(broadcastAddress);
        }

        /// <summary>
        /// True when both addresses give the same network address under the same mask.
        /// </summary>
        public static bool IsInSameSubnet(this IPAddress address2, IPAddress address, IPAddress subnetMask)
        {
            IPAddress network1 = address.GetNetworkAddress(subnetMask);
            IPAddress network2 = address2.GetNetworkAddress(subnetMask);

            return network1.Equals(network2);
        }
    }

    /// <summary>
    /// A class to wake up a PC through a UDP magic packet.
    /// </summary>
    public static class WakeOnLan
    {
        /// <summary>
        /// Sends an UDP network packet to a MAC address to wake up a PC.
        /// </summary>
        /// <param name="macAddress">The MAC address of the PC to be woken up.</param>
        public static void WakeUp(string macAddress, string ipAddress, string subnetMask)
        {
            UdpClient client = new UdpClient();
            client.EnableBroadcast = true;

            // Magic packet: 6 bytes of 0xFF, then the 6-byte MAC 16 times, so 6 + 16 * 6 = 102
            // bytes.
            Byte[] datagram = new Byte[102];

            for (int i = 0; i <= 5; i++)
            {
                datagram[i] = 0xff;
            }
           
            // create magic packet
            string[] macDigits = null;
            // Groups may be separated by '-' or ':'. Input with no separator splits into one group
            // and fails the length check.
            if (macAddress.Contains("-"))
            {
                macDigits = macAddress.Split('-');
            }
            else
            {
                macDigits = macAddress.Split(':');
            }

            if (macDigits.Length != 6)
            {
                throw new ArgumentException("Incorrect MAC address supplied!");
            }

            int pos = 6;
            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    // Each group is parsed as hex, and non-hex text throws FormatException.
                    datagram[pos + i * 6 + j] = (byte)Convert.ToInt32(macDigits[j], 16);
                }
            }
            IPAddress address = IPAddress.Parse(ipAddress);
            IPAddress subnet = IPAddress.Parse(subnetMask);
            IPAddress BroadcastAddress = address.GetBroadcastAddress(subnetMask);
            if (subnetMask.Equals("255.255.255.255"))
            {
                BroadcastAddress = subnet;
            }
            
            
            // Sent over UDP to port 9.
            client.Send(datagram, datagram.Length, BroadcastAddress.ToString(), 9);
        }

        /// <summary>
        /// Needs 12 hex digits once ':' and '-' are removed; fewer makes Substring throw and extra
        /// digits are ignored. "00-1A-2B-3C-4D-5E" gives 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E.
        /// </summary>
        public static byte[] CMacAddressToBytes(string macAddress)
        {
            // Convertir MAC address a campo en mayúsculas.
            macAddress = macAddress.ToUpper();

            // Quita los signos ":" que pueda tener entre los números de la MAC.
            macAddress = macAddress.Replace(":", "");
            // Quita los signos "-" que pueda tener entre los números de la MAC.
            macAddress = macAddress.Replace("-", "");

            // Se declara el array que contendrá la MAC en formato bytes.
            byte[] macBytes = new byte[6];

            for (int i = 0; i < 6; i++)
            {
                var hex = macAddress.Substring(i * 2, 2);
                macBytes[i] = Convert.ToByte(hex, 16);
            }
            return macBytes;
        }
    }

}
