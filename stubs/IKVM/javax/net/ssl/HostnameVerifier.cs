// Stand-in for the Java class library as IKVM exposes it to .NET: javax.net.ssl.HostnameVerifier.
namespace javax.net.ssl
{
    public interface HostnameVerifier
    {
        bool verify(string hostname, SSLSession session);
    }
}
