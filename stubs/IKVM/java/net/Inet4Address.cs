// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.Inet4Address.
namespace java.net
{
    [global::System.Serializable]
    public sealed class Inet4Address : InetAddress
    {
        internal Inet4Address(global::System.Net.IPAddress address, string hostName) : base(address, hostName)
        {
        }
    }
}
