// Stand-in for the Java class library as IKVM exposes it to .NET: javax.net.ssl.SSLSocketFactory, making SSLSocket instances.
namespace javax.net.ssl
{
    public abstract class SSLSocketFactory : javax.net.SocketFactory
    {
        private static SSLSocketFactory tls;

        protected SSLSocketFactory()
        {
        }

        public static new javax.net.SocketFactory getDefault() => tls ?? (tls = new TlsSocketFactory());

        public override java.net.Socket createSocket() => new SSLSocket();

        private sealed class TlsSocketFactory : SSLSocketFactory
        {
        }
    }
}
