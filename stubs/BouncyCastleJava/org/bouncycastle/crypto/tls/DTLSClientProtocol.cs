// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    /// <summary>
    /// The client side of the DTLS handshake. The handshake runs in BouncyCastle.Cryptography; each of its steps is
    /// handed to the protected methods here first, so a subclass sees (and may wrap) every step.
    /// </summary>
    public class DTLSClientProtocol : java.lang.Object
    {
        private readonly Inner inner;
        private DefaultTlsClient client;

        public DTLSClientProtocol(java.security.SecureRandom secureRandom)
        {
            inner = new Inner(this);
        }

        /// <summary>Runs the handshake over the transport; returns the record layer once it completes.</summary>
        public virtual DTLSTransport connect(TlsClient client, DatagramTransport transport)
        {
            this.client = (DefaultTlsClient)client;
            return new DTLSTransport(TlsBridge.Java(() => inner.Connect(this.client.peer, new TlsBridge.Datagram(transport))));
        }

        /// <summary>Stops a handshake in progress.</summary>
        public virtual void cancel() => client?.peer.Cancel();

        /// <summary>The state of one client handshake, as the handshake steps see it.</summary>
        public class ClientHandshakeState : java.lang.Object
        {
            internal readonly object bc;

            internal ClientHandshakeState(object bc)
            {
                this.bc = bc;
            }
        }

        protected internal virtual void processCertificateRequest(ClientHandshakeState state, byte[] body) => inner.BaseProcessCertificateRequest(state, body);

        protected internal virtual void processCertificateStatus(ClientHandshakeState state, byte[] body) => inner.BaseProcessCertificateStatus(state, body);

        /// <summary>Checks the peer's Finished verify data against the expected value.</summary>
        protected internal virtual void processFinished(byte[] body, byte[] expected_verify_data)
        {
            if (!Org.BouncyCastle.Utilities.Arrays.FixedTimeEquals(body, expected_verify_data))
            {
                throw new TlsFatalAlert(AlertDescription.decrypt_error);
            }
        }

        protected internal virtual byte[] processHelloVerifyRequest(ClientHandshakeState state, byte[] body) => inner.BaseProcessHelloVerifyRequest(state, body);

        protected internal virtual void processNewSessionTicket(ClientHandshakeState state, byte[] body) => inner.BaseProcessNewSessionTicket(state, body);

        /// <summary>Reads the server's Certificate message. The chain reaches the client through its authentication, so this returns null.</summary>
        protected internal virtual Certificate processServerCertificate(ClientHandshakeState state, byte[] body)
        {
            inner.BaseProcessServerCertificate(state, body);
            return null;
        }

        protected internal virtual void processServerHello(ClientHandshakeState state, byte[] body) => inner.BaseProcessServerHello(state, body);

        protected internal virtual void processServerKeyExchange(ClientHandshakeState state, byte[] body) => inner.BaseProcessServerKeyExchange(state, body);

        protected internal virtual void processServerSupplementalData(ClientHandshakeState state, byte[] body) => inner.BaseProcessServerSupplementalData(state, body);

        protected internal virtual byte[] generateCertificateVerify(ClientHandshakeState state, DigitallySigned certificateVerify) => inner.BaseGenerateCertificateVerify(state, certificateVerify);

        protected internal virtual byte[] generateClientHello(ClientHandshakeState state, TlsClient client) => inner.BaseGenerateClientHello(state);

        protected internal virtual byte[] generateClientKeyExchange(ClientHandshakeState state) => inner.BaseGenerateClientKeyExchange(state);

        private sealed class Inner : Org.BouncyCastle.Tls.DtlsClientProtocol
        {
            private readonly DTLSClientProtocol outer;

            internal Inner(DTLSClientProtocol outer)
            {
                this.outer = outer;
            }

            private static DTLSClientProtocol.ClientHandshakeState J(ClientHandshakeState s) => new DTLSClientProtocol.ClientHandshakeState(s);

            private static ClientHandshakeState B(DTLSClientProtocol.ClientHandshakeState s) => (ClientHandshakeState)s.bc;

            protected override void ProcessCertificateRequest(ClientHandshakeState state, byte[] body) => TlsBridge.Call(() => outer.processCertificateRequest(J(state), body));
            internal void BaseProcessCertificateRequest(DTLSClientProtocol.ClientHandshakeState state, byte[] body) => base.ProcessCertificateRequest(B(state), body);

            protected override void ProcessCertificateStatus(ClientHandshakeState state, byte[] body) => TlsBridge.Call(() => outer.processCertificateStatus(J(state), body));
            internal void BaseProcessCertificateStatus(DTLSClientProtocol.ClientHandshakeState state, byte[] body) => base.ProcessCertificateStatus(B(state), body);

            protected override byte[] ProcessHelloVerifyRequest(ClientHandshakeState state, byte[] body) => TlsBridge.Call(() => outer.processHelloVerifyRequest(J(state), body));
            internal byte[] BaseProcessHelloVerifyRequest(DTLSClientProtocol.ClientHandshakeState state, byte[] body) => base.ProcessHelloVerifyRequest(B(state), body);

            protected override void ProcessNewSessionTicket(ClientHandshakeState state, byte[] body) => TlsBridge.Call(() => outer.processNewSessionTicket(J(state), body));
            internal void BaseProcessNewSessionTicket(DTLSClientProtocol.ClientHandshakeState state, byte[] body) => base.ProcessNewSessionTicket(B(state), body);

            protected override void ProcessServerCertificate(ClientHandshakeState state, byte[] body) => TlsBridge.Call(() => outer.processServerCertificate(J(state), body));
            internal void BaseProcessServerCertificate(DTLSClientProtocol.ClientHandshakeState state, byte[] body) => base.ProcessServerCertificate(B(state), body);

            protected override void ProcessServerHello(ClientHandshakeState state, byte[] body) => TlsBridge.Call(() => outer.processServerHello(J(state), body));
            internal void BaseProcessServerHello(DTLSClientProtocol.ClientHandshakeState state, byte[] body) => base.ProcessServerHello(B(state), body);

            protected override void ProcessServerKeyExchange(ClientHandshakeState state, byte[] body) => TlsBridge.Call(() => outer.processServerKeyExchange(J(state), body));
            internal void BaseProcessServerKeyExchange(DTLSClientProtocol.ClientHandshakeState state, byte[] body) => base.ProcessServerKeyExchange(B(state), body);

            protected override void ProcessServerSupplementalData(ClientHandshakeState state, byte[] body) => TlsBridge.Call(() => outer.processServerSupplementalData(J(state), body));
            internal void BaseProcessServerSupplementalData(DTLSClientProtocol.ClientHandshakeState state, byte[] body) => base.ProcessServerSupplementalData(B(state), body);

            protected override byte[] GenerateCertificateVerify(ClientHandshakeState state, Org.BouncyCastle.Tls.DigitallySigned certificateVerify) => TlsBridge.Call(() => outer.generateCertificateVerify(J(state), new DigitallySigned(certificateVerify)));
            internal byte[] BaseGenerateCertificateVerify(DTLSClientProtocol.ClientHandshakeState state, DigitallySigned certificateVerify) => base.GenerateCertificateVerify(B(state), certificateVerify.bc);

            protected override byte[] GenerateClientHello(ClientHandshakeState state) => TlsBridge.Call(() => outer.generateClientHello(J(state), outer.client));
            internal byte[] BaseGenerateClientHello(DTLSClientProtocol.ClientHandshakeState state) => base.GenerateClientHello(B(state));

            protected override byte[] GenerateClientKeyExchange(ClientHandshakeState state) => TlsBridge.Call(() => outer.generateClientKeyExchange(J(state)));
            internal byte[] BaseGenerateClientKeyExchange(DTLSClientProtocol.ClientHandshakeState state) => base.GenerateClientKeyExchange(B(state));
        }
    }
}
