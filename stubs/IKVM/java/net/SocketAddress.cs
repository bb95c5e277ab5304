// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.SocketAddress.
namespace java.net
{
    [global::System.Serializable]
    public abstract class SocketAddress : java.lang.Object
    {
    }
}
