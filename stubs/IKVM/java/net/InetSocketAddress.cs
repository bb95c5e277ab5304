// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.InetSocketAddress, an address (or unresolved host name) and a port.
namespace java.net
{
    [global::System.Serializable]
    public class InetSocketAddress : SocketAddress
    {
        private readonly InetAddress addr;
        private readonly string hostname;
        private readonly int port;

        public InetSocketAddress(InetAddress addr, int port)
        {
            CheckPort(port);
            this.addr = addr ?? new Inet4Address(global::System.Net.IPAddress.Any, null);
            this.port = port;
        }

        public InetSocketAddress(int port) : this((InetAddress)null, port)
        {
        }

        /// <summary>Resolves the host at once; an unknown host leaves the address unresolved (null).</summary>
        public InetSocketAddress(string hostname, int port)
        {
            CheckPort(port);
            this.hostname = hostname;
            this.port = port;
            try
            {
                addr = InetAddress.getByName(hostname);
            }
            catch (UnknownHostException)
            {
                addr = null;
            }
        }

        private static void CheckPort(int port)
        {
            if (port < 0 || port > 0xFFFF)
            {
                throw new java.lang.IllegalArgumentException("port out of range:" + port);
            }
        }

        public InetAddress getAddress() => addr;

        public int getPort() => port;

        public string getHostName() => hostname ?? addr?.getHostName();

        public string getHostString() => hostname ?? addr?.getHostAddress();

        public bool isUnresolved() => addr == null;

        internal global::System.Net.IPEndPoint ToEndPoint()
        {
            if (addr == null)
            {
                throw new UnknownHostException(hostname);
            }
            return new global::System.Net.IPEndPoint(addr.address, port);
        }

        public override string toString() => (addr == null ? hostname + "/<unresolved>" : addr.toString()) + ":" + port;

        public override bool equals(object obj) => obj is InetSocketAddress o && o.port == port && (addr == null ? o.addr == null && o.hostname == hostname : addr.equals(o.addr));

        public override int hashCode() => (addr == null ? (hostname ?? "").GetHashCode() : addr.hashCode()) + port;
    }
}
