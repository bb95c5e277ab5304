// Stand-in for the Java class library as IKVM exposes it to .NET: javax.net.ServerSocketFactory, making plain java.net.ServerSocket instances.
namespace javax.net
{
    public abstract class ServerSocketFactory : java.lang.Object
    {
        private static ServerSocketFactory plain;

        protected ServerSocketFactory()
        {
        }

        public static ServerSocketFactory getDefault() => plain ?? (plain = new PlainServerSocketFactory());

        public virtual java.net.ServerSocket createServerSocket() => new java.net.ServerSocket();

        private sealed class PlainServerSocketFactory : ServerSocketFactory
        {
        }
    }
}
