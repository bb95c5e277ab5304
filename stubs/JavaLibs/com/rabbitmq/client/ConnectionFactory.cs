// Stand-in for the RabbitMQ Java client (com.rabbitmq.client.ConnectionFactory), over RabbitMQ.Client's ConnectionFactory.
// Timeouts are in milliseconds and the heartbeat in seconds, as in Java. TLS: useSslProtocol turns it on; with a trust
// manager the server's certificate must pass its checkServerTrusted, else the platform's validation decides.
namespace com.rabbitmq.client
{
    public class ConnectionFactory : global::java.lang.Object
    {
        public const int DEFAULT_AMQP_PORT = 5672;
        public const int DEFAULT_AMQP_OVER_SSL_PORT = 5671;

        private readonly global::RabbitMQ.Client.ConnectionFactory factory = new global::RabbitMQ.Client.ConnectionFactory();
        private readonly global::java.util.HashMap clientProperties = new global::java.util.HashMap();
        private bool hostnameVerification;
        private int port = -1;

        private readonly System.Collections.Generic.IDictionary<string, object> libraryClientProperties;

        public ConnectionFactory()
        {
            libraryClientProperties = new System.Collections.Generic.Dictionary<string, object>(factory.ClientProperties);
        }

        public virtual void setHost(string host) => factory.HostName = host;
        public virtual string getHost() => factory.HostName;
        public virtual void setPort(int port) => this.port = port;
        public virtual int getPort() => port > 0 ? port : (factory.Ssl.Enabled ? DEFAULT_AMQP_OVER_SSL_PORT : DEFAULT_AMQP_PORT);
        public virtual void setUsername(string username) => factory.UserName = username;
        public virtual void setPassword(string password) => factory.Password = password;
        public virtual void setVirtualHost(string virtualHost) => factory.VirtualHost = virtualHost;
        public virtual void setConnectionTimeout(int timeout) => factory.RequestedConnectionTimeout = System.TimeSpan.FromMilliseconds(timeout <= 0 ? int.MaxValue : timeout);
        public virtual void setHandshakeTimeout(int timeout) => factory.HandshakeContinuationTimeout = System.TimeSpan.FromMilliseconds(timeout);
        public virtual void setRequestedHeartbeat(int seconds) => factory.RequestedHeartbeat = System.TimeSpan.FromSeconds(seconds);
        public virtual void setAutomaticRecoveryEnabled(bool enabled) => factory.AutomaticRecoveryEnabled = enabled;
        public virtual void setTopologyRecoveryEnabled(bool enabled) => factory.TopologyRecoveryEnabled = enabled;

        /// <summary>Properties sent to the broker on connect besides the client library's own; callers add to this map.</summary>
        public virtual global::java.util.Map getClientProperties() => clientProperties;

        public virtual void enableHostnameVerification() => hostnameVerification = true;

        public virtual void useSslProtocol(global::javax.net.ssl.SSLContext context)
        {
            factory.Ssl.Enabled = true;
            factory.Ssl.CertificateValidationCallback = null;
        }

        public virtual void useSslProtocol(string protocol, global::javax.net.ssl.TrustManager trustManager)
        {
            factory.Ssl.Enabled = true;
            var x509 = trustManager as global::javax.net.ssl.X509TrustManager;
            if (x509 == null) return;
            factory.Ssl.CertificateValidationCallback = (sender, certificate, chain, errors) =>
            {
                if (certificate == null) return false;
                try
                {
                    var cf = global::java.security.cert.CertificateFactory.getInstance("X.509");
                    var cert = (global::java.security.cert.X509Certificate)cf.generateCertificate(new global::java.io.ByteArrayInputStream(certificate.GetRawCertData()));
                    x509.checkServerTrusted(new[] { cert }, "RSA");
                    return !hostnameVerification || (errors & System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch) == 0;
                }
                catch (System.Exception)
                {
                    return false;
                }
            };
        }

        /// <summary>Opens a connection; an unreachable broker gives java.net.ConnectException, other failures IOException.</summary>
        public virtual Connection newConnection()
        {
            factory.Port = getPort();
            if (factory.Ssl.Enabled)
            {
                factory.Ssl.ServerName = factory.HostName;
                if (!hostnameVerification)
                    factory.Ssl.AcceptablePolicyErrors |= System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch;
            }
            // The client library's own properties (capabilities, product, version) stay; the caller's are added.
            var props = new System.Collections.Generic.Dictionary<string, object>(libraryClientProperties);
            var it = clientProperties.entrySet().iterator();
            while (it.hasNext())
            {
                var e = (global::java.util.Map.Entry)it.next();
                props[(string)e.getKey()] = e.getValue() is string s ? (object)s : e.getValue()?.ToString();
            }
            factory.ClientProperties = props;
            try
            {
                return new AmqpConnection(factory.CreateConnection());
            }
            catch (global::RabbitMQ.Client.Exceptions.BrokerUnreachableException ex)
            {
                var inner = ex.InnerException;
                while (inner != null && !(inner is System.Net.Sockets.SocketException)) inner = inner.InnerException;
                if (inner != null) throw new global::java.net.ConnectException("Connection refused (" + factory.HostName + ":" + factory.Port + "): " + inner.Message);
                throw new global::java.io.IOException(ex.Message, ex);
            }
        }
    }
}
