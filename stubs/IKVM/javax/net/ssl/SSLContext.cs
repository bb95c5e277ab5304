// Stand-in for the Java class library as IKVM exposes it to .NET: javax.net.ssl.SSLContext (protocol and trust
// managers for TLS connections made over .NET's SslStream).
namespace javax.net.ssl
{
    public class SSLContext : java.lang.Object
    {
        private static SSLContext defaultContext;
        private readonly string protocol;
        private TrustManager[] trustManagers;
        private bool initialized;

        private SSLContext(string protocol)
        {
            this.protocol = protocol;
        }

        /// <summary>The default context: TLS with the system's trusted roots.</summary>
        public static SSLContext getDefault()
        {
            if (defaultContext == null)
            {
                SSLContext c = new SSLContext("Default");
                TrustManagerFactory f = TrustManagerFactory.getInstance(TrustManagerFactory.getDefaultAlgorithm());
                f.init(null);
                c.init(null, f.getTrustManagers(), null);
                defaultContext = c;
            }
            return defaultContext;
        }

        public static SSLContext getInstance(string protocol)
        {
            switch (protocol?.ToUpperInvariant())
            {
                case "TLS":
                case "TLSV1":
                case "TLSV1.1":
                case "TLSV1.2":
                case "TLSV1.3":
                case "SSL":
                case "DEFAULT":
                    return new SSLContext(protocol);
                default:
                    throw new java.security.NoSuchAlgorithmException(protocol + " SSLContext not available");
            }
        }

        public string getProtocol() => protocol;

        /// <summary>Key managers are not used by this stand-in (no client certificates); null trust managers mean the system's roots.</summary>
        public void init(object[] km, TrustManager[] tm, java.security.SecureRandom random)
        {
            if (tm == null)
            {
                TrustManagerFactory f = TrustManagerFactory.getInstance(TrustManagerFactory.getDefaultAlgorithm());
                f.init(null);
                tm = f.getTrustManagers();
            }
            trustManagers = tm;
            initialized = true;
        }

        /// <summary>The trust managers given to init (for the code that opens the TLS connection).</summary>
        public TrustManager[] getTrustManagers()
        {
            if (!initialized)
            {
                throw new java.lang.IllegalStateException("SSLContext is not initialized");
            }
            return trustManagers;
        }
    }
}
