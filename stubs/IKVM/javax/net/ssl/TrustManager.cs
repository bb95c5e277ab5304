// Stand-in for the Java class library as IKVM exposes it to .NET: javax.net.ssl.TrustManager (marker interface).
namespace javax.net.ssl
{
    public interface TrustManager
    {
    }
}
