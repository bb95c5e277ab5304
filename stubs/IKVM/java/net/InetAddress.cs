// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.InetAddress, over System.Net.IPAddress and System.Net.Dns.
namespace java.net
{
    [global::System.Serializable]
    public class InetAddress : java.lang.Object
    {
        internal readonly global::System.Net.IPAddress address;
        private string hostName;

        internal InetAddress(global::System.Net.IPAddress address, string hostName)
        {
            this.address = address;
            this.hostName = hostName;
        }

        internal static InetAddress Wrap(global::System.Net.IPAddress address, string hostName)
        {
            if (address.IsIPv4MappedToIPv6)
            {
                address = address.MapToIPv4();
            }
            return address.AddressFamily == global::System.Net.Sockets.AddressFamily.InterNetworkV6
                ? (InetAddress)new Inet6Address(address, hostName)
                : new Inet4Address(address, hostName);
        }

        /// <summary>An IP literal is parsed without a lookup; null or "" gives the loopback address.</summary>
        public static InetAddress getByName(string host) => getAllByName(host)[0];

        /// <summary>Every address the name resolves to; UnknownHostException when there is none.</summary>
        public static InetAddress[] getAllByName(string host)
        {
            if (string.IsNullOrEmpty(host))
            {
                return new[] { getLoopbackAddress() };
            }
            string literal = host.StartsWith("[") && host.EndsWith("]") ? host.Substring(1, host.Length - 2) : host;
            global::System.Net.IPAddress ip;
            if (global::System.Net.IPAddress.TryParse(literal, out ip))
            {
                return new[] { Wrap(ip, null) };
            }
            global::System.Net.IPAddress[] found;
            try
            {
                found = global::System.Net.Dns.GetHostAddresses(host);
            }
            catch (global::System.Net.Sockets.SocketException e)
            {
                throw new UnknownHostException(host + ": " + e.Message);
            }
            if (found.Length == 0)
            {
                throw new UnknownHostException(host);
            }
            var result = new InetAddress[found.Length];
            for (int i = 0; i < found.Length; i++)
            {
                result[i] = Wrap(found[i], host);
            }
            return result;
        }

        public static InetAddress getLoopbackAddress() => new Inet4Address(global::System.Net.IPAddress.Loopback, "localhost");

        public static InetAddress getLocalHost()
        {
            string name = global::System.Net.Dns.GetHostName();
            try
            {
                return getAllByName(name)[0];
            }
            catch (UnknownHostException)
            {
                return getLoopbackAddress();
            }
        }

        public static InetAddress getByAddress(byte[] addr) => Wrap(new global::System.Net.IPAddress(addr), null);

        /// <summary>The address as text: dotted quad, or for IPv6 the address with its scope.</summary>
        public virtual string getHostAddress() => address.ToString();

        /// <summary>The name given at creation, else a reverse lookup (the address text when that fails).</summary>
        public virtual string getHostName()
        {
            if (hostName == null)
            {
                try
                {
                    hostName = global::System.Net.Dns.GetHostEntry(address).HostName;
                }
                catch (global::System.Exception)
                {
                    hostName = getHostAddress();
                }
            }
            return hostName;
        }

        public virtual byte[] getAddress() => address.GetAddressBytes();

        public virtual bool isLoopbackAddress() => global::System.Net.IPAddress.IsLoopback(address);

        public virtual bool isAnyLocalAddress() => address.Equals(global::System.Net.IPAddress.Any) || address.Equals(global::System.Net.IPAddress.IPv6Any);

        public virtual bool isLinkLocalAddress() => address.IsIPv6LinkLocal || address.ToString().StartsWith("169.254.");

        public virtual bool isMulticastAddress() => address.IsIPv6Multicast || (address.GetAddressBytes()[0] & 0xF0) == 0xE0 && address.AddressFamily == global::System.Net.Sockets.AddressFamily.InterNetwork;

        public override string toString() => (hostName ?? "") + "/" + getHostAddress();

        public override bool equals(object obj) => obj is InetAddress a && a.address.Equals(address);

        public override int hashCode() => address.GetHashCode();
    }
}
