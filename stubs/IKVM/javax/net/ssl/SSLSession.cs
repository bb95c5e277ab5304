// Stand-in for the Java class library as IKVM exposes it to .NET: javax.net.ssl.SSLSession, the state of a TLS connection.
namespace javax.net.ssl
{
    public interface SSLSession
    {
        /// <summary>The peer's certificate chain, its own certificate first. Throws SSLException when the peer is not verified.</summary>
        java.security.cert.Certificate[] getPeerCertificates();
    }
}
