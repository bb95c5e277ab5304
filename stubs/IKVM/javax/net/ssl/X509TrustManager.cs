// Stand-in for the Java class library as IKVM exposes it to .NET: javax.net.ssl.X509TrustManager.
namespace javax.net.ssl
{
    public interface X509TrustManager : TrustManager
    {
        void checkClientTrusted(java.security.cert.X509Certificate[] chain, string authType);

        void checkServerTrusted(java.security.cert.X509Certificate[] chain, string authType);

        java.security.cert.X509Certificate[] getAcceptedIssuers();
    }
}
