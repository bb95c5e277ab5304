namespace valmebex.mitavik.stun
{
    /// <summary>
    /// Address family codes carried by STUN/TURN attributes (RFC 5389 address attributes, RFC 6156
    /// REQUESTED-ADDRESS-FAMILY): 0x01 for IPv4, 0x02 for IPv6.
    /// </summary>
    public class AddressFamily : java.lang.Object
    {
        public static byte getIPv4()
        {
            return 0x01;
        }

        public static byte getIPv6()
        {
            return 0x02;
        }
    }
}
