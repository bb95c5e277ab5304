// Stand-in for the Java class library as IKVM exposes it to .NET: javax.net.ssl.SSLHandshakeException.
namespace javax.net.ssl
{
    public class SSLHandshakeException : SSLException
    {
        public SSLHandshakeException(string reason) : base(reason)
        {
        }
    }
}
