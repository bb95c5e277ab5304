/*
 * Sends a Wake-on-LAN magic packet for a MAC address string as a UDP broadcast to port 40000.
 */
using System;


using System.Text;


using System.Net.Sockets;

using System.Net;






namespace valrerel.common.windows.Tools
{
    public class WOL
    {
        public static void DoWOL(String macStr)
        {
            var length = 0;

            byte[] bytes =HexEncoding.GetBytes(macStr, out length);




            UdpClient client = new UdpClient();
            client.Connect(IPAddress.Broadcast, 40000);


            // 102 bytes: six 0xFF bytes, then the first six address bytes repeated 16 times; fewer
            // than six bytes throws IndexOutOfRangeException.
            byte[] packet = new byte[17 * 6];

            for (int i = 0; i < 6; i++)
                packet[i] = 0xFF;

            for (int i = 1; i <= 16; i++)
                for (int j = 0; j < 6; j++)
                    packet[i * 6 + j] = bytes[j];

            client.Send(packet, packet.Length);

        }
    }
}
