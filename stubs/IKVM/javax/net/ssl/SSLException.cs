// Stand-in for the Java class library as IKVM exposes it to .NET: javax.net.ssl.SSLException.
namespace javax.net.ssl
{
    public class SSLException : java.io.IOException
    {
        public SSLException(string reason) : base(reason)
        {
        }

        public SSLException(string reason, global::System.Exception cause) : base(reason, cause)
        {
        }
    }
}
