// Stand-in for the Java class library as IKVM exposes it to .NET: javax.net.ssl.SSLSocket, a java.net.Socket whose streams run TLS through System.Net.Security.SslStream.
// The handshake runs on first use of a stream. The cipher suite is chosen by the runtime's TLS stack; the enabled
// list is recorded and reported back. Server mode needs a key store, which this stand-in does not have, so its
// handshake fails as Java's does without one.
namespace javax.net.ssl
{
    public class SSLSocket : java.net.Socket
    {
        // The TLS 1.2 suites the runtime's TLS stack offers.
        internal static readonly string[] Suites =
        {
            "TLS_ECDHE_ECDSA_WITH_AES_256_GCM_SHA384", "TLS_ECDHE_RSA_WITH_AES_256_GCM_SHA384",
            "TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256", "TLS_ECDHE_RSA_WITH_AES_128_GCM_SHA256",
            "TLS_RSA_WITH_AES_256_GCM_SHA384", "TLS_RSA_WITH_AES_128_GCM_SHA256",
            "TLS_RSA_WITH_AES_256_CBC_SHA", "TLS_RSA_WITH_AES_128_CBC_SHA",
        };

        private string[] enabled = (string[])Suites.Clone();
        private string host;
        private readonly bool serverMode;
        private global::System.Net.Security.SslStream tls;
        private java.io.InputStream input;
        private java.io.OutputStream output;

        protected internal SSLSocket()
        {
        }

        internal SSLSocket(global::System.Net.Sockets.Socket accepted) : base(accepted)
        {
            serverMode = true;
        }

        public override void connect(java.net.SocketAddress endpoint, int timeout)
        {
            host = ((java.net.InetSocketAddress)endpoint).getHostString();
            base.connect(endpoint, timeout);
        }

        public virtual string[] getSupportedCipherSuites() => (string[])Suites.Clone();

        public virtual string[] getEnabledCipherSuites() => (string[])enabled.Clone();

        public virtual void setEnabledCipherSuites(string[] suites)
        {
            if (suites == null)
            {
                throw new java.lang.IllegalArgumentException("CipherSuites cannot be null");
            }
            enabled = (string[])suites.Clone();
        }

        public virtual void startHandshake()
        {
            if (tls != null)
            {
                return;
            }
            if (serverMode)
            {
                throw new SSLException("No server certificate: no key store is configured");
            }
            var stream = new global::System.Net.Security.SslStream(new global::System.Net.Sockets.NetworkStream(socket, false));
            try
            {
                stream.AuthenticateAsClient(host);
            }
            catch (global::System.Exception e)
            {
                throw new SSLException(e.Message, e);
            }
            tls = stream;
        }

        /// <summary>
        /// The session of this connection; the handshake runs first if it has not yet.
        /// </summary>
        public virtual SSLSession getSession()
        {
            startHandshake();
            return new Session(tls);
        }

        private sealed class Session : java.lang.Object, SSLSession
        {
            private readonly global::System.Net.Security.SslStream s;

            internal Session(global::System.Net.Security.SslStream s)
            {
                this.s = s;
            }

            public java.security.cert.Certificate[] getPeerCertificates()
            {
                if (s.RemoteCertificate == null)
                {
                    throw new SSLException("peer not authenticated");
                }
                return new java.security.cert.Certificate[] { new java.security.cert.X509Certificate(new global::System.Security.Cryptography.X509Certificates.X509Certificate2(s.RemoteCertificate)) };
            }
        }

        public override java.io.InputStream getInputStream()
        {
            base.getInputStream();
            startHandshake();
            return input ?? (input = new TlsIn(tls));
        }

        public override java.io.OutputStream getOutputStream()
        {
            base.getOutputStream();
            startHandshake();
            return output ?? (output = new TlsOut(tls));
        }

        public override void close()
        {
            tls?.Dispose();
            base.close();
        }

        private sealed class TlsIn : java.io.InputStream
        {
            private readonly global::System.IO.Stream s;

            internal TlsIn(global::System.IO.Stream s)
            {
                this.s = s;
            }

            public override int read()
            {
                return s.ReadByte();
            }

            public override int read(byte[] b, int off, int len)
            {
                if (len == 0)
                {
                    return 0;
                }
                try
                {
                    int n = s.Read(b, off, len);
                    return n == 0 ? -1 : n;
                }
                catch (global::System.Exception e) when (!(e is java.io.IOException))
                {
                    throw new java.net.SocketException(e.Message);
                }
            }

            public override void close() => s.Dispose();
        }

        private sealed class TlsOut : java.io.OutputStream
        {
            private readonly global::System.IO.Stream s;

            internal TlsOut(global::System.IO.Stream s)
            {
                this.s = s;
            }

            public override void write(int b) => write(new[] { (byte)b }, 0, 1);

            public override void write(byte[] b, int off, int len)
            {
                try
                {
                    s.Write(b, off, len);
                }
                catch (global::System.Exception e) when (!(e is java.io.IOException))
                {
                    throw new java.net.SocketException(e.Message);
                }
            }

            public override void flush() => s.Flush();

            public override void close() => s.Dispose();
        }
    }
}
