// Stand-in for the Java class library as IKVM exposes it to .NET: javax.net.ssl.SSLServerSocketFactory, making SSLServerSocket instances.
namespace javax.net.ssl
{
    public abstract class SSLServerSocketFactory : javax.net.ServerSocketFactory
    {
        private static SSLServerSocketFactory tls;

        protected SSLServerSocketFactory()
        {
        }

        public static new javax.net.ServerSocketFactory getDefault() => tls ?? (tls = new TlsServerSocketFactory());

        public override java.net.ServerSocket createServerSocket() => new SSLServerSocket();

        private sealed class TlsServerSocketFactory : SSLServerSocketFactory
        {
        }
    }
}
