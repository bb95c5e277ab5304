// Stand-in for the Java class library as IKVM exposes it to .NET: javax.net.ssl.SSLServerSocket: accepted sockets are SSLSocket in server mode.
namespace javax.net.ssl
{
    public class SSLServerSocket : java.net.ServerSocket
    {
        private string[] enabled = (string[])SSLSocket.Suites.Clone();

        protected internal SSLServerSocket()
        {
        }

        internal override java.net.Socket Wrap(global::System.Net.Sockets.Socket accepted) => new SSLSocket(accepted);

        public virtual string[] getSupportedCipherSuites() => (string[])SSLSocket.Suites.Clone();

        public virtual string[] getEnabledCipherSuites() => (string[])enabled.Clone();

        public virtual void setEnabledCipherSuites(string[] suites)
        {
            if (suites == null)
            {
                throw new java.lang.IllegalArgumentException("CipherSuites cannot be null");
            }
            enabled = (string[])suites.Clone();
        }
    }
}
