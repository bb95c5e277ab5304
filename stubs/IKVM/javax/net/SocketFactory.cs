// Stand-in for the Java class library as IKVM exposes it to .NET: javax.net.SocketFactory, making plain java.net.Socket instances.
namespace javax.net
{
    public abstract class SocketFactory : java.lang.Object
    {
        private static SocketFactory plain;

        protected SocketFactory()
        {
        }

        public static SocketFactory getDefault() => plain ?? (plain = new PlainSocketFactory());

        public virtual java.net.Socket createSocket() => new java.net.Socket();

        private sealed class PlainSocketFactory : SocketFactory
        {
        }
    }
}
