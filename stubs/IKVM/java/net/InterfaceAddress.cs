// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.InterfaceAddress (an address of a network interface and its prefix length).
namespace java.net
{
    public class InterfaceAddress : java.lang.Object
    {
        private readonly InetAddress address;
        private readonly short prefixLength;

        internal InterfaceAddress(InetAddress address, short prefixLength)
        {
            this.address = address;
            this.prefixLength = prefixLength;
        }

        public InetAddress getAddress() => address;

        public short getNetworkPrefixLength() => prefixLength;

        public override string toString() => address + "/" + prefixLength;
    }
}
