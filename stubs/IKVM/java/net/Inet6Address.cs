// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.Inet6Address.
namespace java.net
{
    [global::System.Serializable]
    public sealed class Inet6Address : InetAddress
    {
        internal Inet6Address(global::System.Net.IPAddress address, string hostName) : base(address, hostName)
        {
        }

        public int getScopeId() => (int)address.ScopeId;
    }
}
