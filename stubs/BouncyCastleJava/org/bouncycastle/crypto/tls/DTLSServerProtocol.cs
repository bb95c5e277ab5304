// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    /// <summary>
    /// The server side of the DTLS handshake. The handshake runs in BouncyCastle.Cryptography; each of its steps is
    /// handed to the protected methods here first, so a subclass sees (and may wrap) every step.
    /// </summary>
    public class DTLSServerProtocol : java.lang.Object
    {
        private readonly Inner inner;
        private DefaultTlsServer server;

        public DTLSServerProtocol(java.security.SecureRandom secureRandom)
        {
            inner = new Inner(this);
        }

        /// <summary>Waits for a client over the transport and runs the handshake; returns the record layer once it completes.</summary>
        public virtual DTLSTransport accept(TlsServer server, DatagramTransport transport)
        {
            this.server = (DefaultTlsServer)server;
            return new DTLSTransport(TlsBridge.Java(() => inner.Accept(this.server.peer, new TlsBridge.Datagram(transport))));
        }

        /// <summary>Stops a handshake in progress.</summary>
        public virtual void cancel() => server?.peer.Cancel();

        /// <summary>The state of one server handshake, as the handshake steps see it.</summary>
        public class ServerHandshakeState : java.lang.Object
        {
            internal readonly object bc;

            internal ServerHandshakeState(object bc)
            {
                this.bc = bc;
            }
        }

        protected virtual void processCertificateVerify(ServerHandshakeState state, byte[] body, TlsHandshakeHash prepareFinishHash) => inner.BaseProcessCertificateVerify(state, body, prepareFinishHash);

        protected virtual void processClientCertificate(ServerHandshakeState state, byte[] body) => inner.BaseProcessClientCertificate(state, body);

        protected virtual void processClientHello(ServerHandshakeState state, byte[] body) => inner.BaseProcessClientHello(state, body);

        protected virtual void processClientKeyExchange(ServerHandshakeState state, byte[] body) => inner.BaseProcessClientKeyExchange(state, body);

        protected virtual void processClientSupplementalData(ServerHandshakeState state, byte[] body) => inner.BaseProcessClientSupplementalData(state, body);

        /// <summary>Checks the peer's Finished verify data against the expected value.</summary>
        protected virtual void processFinished(byte[] body, byte[] expected_verify_data)
        {
            if (!Org.BouncyCastle.Utilities.Arrays.FixedTimeEquals(body, expected_verify_data))
            {
                throw new TlsFatalAlert(AlertDescription.decrypt_error);
            }
        }

        protected virtual byte[] generateCertificateRequest(ServerHandshakeState state, CertificateRequest certificateRequest) => inner.BaseGenerateCertificateRequest(state, certificateRequest);

        protected virtual byte[] generateCertificateStatus(ServerHandshakeState state, CertificateStatus certificateStatus) => inner.BaseGenerateCertificateStatus(state, certificateStatus);

        protected virtual byte[] generateNewSessionTicket(ServerHandshakeState state, NewSessionTicket newSessionTicket) => inner.BaseGenerateNewSessionTicket(state, newSessionTicket);

        /// <summary>The ServerHello is built inside the handshake itself, which offers no step to hand it to.</summary>
        protected virtual byte[] generateServerHello(ServerHandshakeState state) => throw new java.lang.UnsupportedOperationException("The ServerHello is built by the handshake itself.");

        private sealed class Inner : Org.BouncyCastle.Tls.DtlsServerProtocol
        {
            private readonly DTLSServerProtocol outer;

            internal Inner(DTLSServerProtocol outer)
            {
                this.outer = outer;
            }

            private static DTLSServerProtocol.ServerHandshakeState J(ServerHandshakeState s) => new DTLSServerProtocol.ServerHandshakeState(s);

            private static ServerHandshakeState B(DTLSServerProtocol.ServerHandshakeState s) => (ServerHandshakeState)s.bc;

            protected override void ProcessCertificateVerify(ServerHandshakeState state, byte[] body, Org.BouncyCastle.Tls.TlsHandshakeHash prepareFinishHash) => TlsBridge.Call(() => outer.processCertificateVerify(J(state), body, new TlsHandshakeHash(prepareFinishHash)));
            internal void BaseProcessCertificateVerify(DTLSServerProtocol.ServerHandshakeState state, byte[] body, TlsHandshakeHash prepareFinishHash) => base.ProcessCertificateVerify(B(state), body, prepareFinishHash.bc);

            protected override void ProcessClientCertificate(ServerHandshakeState state, byte[] body) => TlsBridge.Call(() => outer.processClientCertificate(J(state), body));
            internal void BaseProcessClientCertificate(DTLSServerProtocol.ServerHandshakeState state, byte[] body) => base.ProcessClientCertificate(B(state), body);

            protected override void ProcessClientHello(ServerHandshakeState state, byte[] body) => TlsBridge.Call(() => outer.processClientHello(J(state), body));
            internal void BaseProcessClientHello(DTLSServerProtocol.ServerHandshakeState state, byte[] body) => base.ProcessClientHello(B(state), body);

            protected override void ProcessClientKeyExchange(ServerHandshakeState state, byte[] body) => TlsBridge.Call(() => outer.processClientKeyExchange(J(state), body));
            internal void BaseProcessClientKeyExchange(DTLSServerProtocol.ServerHandshakeState state, byte[] body) => base.ProcessClientKeyExchange(B(state), body);

            protected override void ProcessClientSupplementalData(ServerHandshakeState state, byte[] body) => TlsBridge.Call(() => outer.processClientSupplementalData(J(state), body));
            internal void BaseProcessClientSupplementalData(DTLSServerProtocol.ServerHandshakeState state, byte[] body) => base.ProcessClientSupplementalData(B(state), body);

            protected override byte[] GenerateCertificateRequest(ServerHandshakeState state, Org.BouncyCastle.Tls.CertificateRequest certificateRequest) => TlsBridge.Call(() => outer.generateCertificateRequest(J(state), CertificateRequest.From(certificateRequest)));
            internal byte[] BaseGenerateCertificateRequest(DTLSServerProtocol.ServerHandshakeState state, CertificateRequest certificateRequest) => base.GenerateCertificateRequest(B(state), certificateRequest.ToBc());

            protected override byte[] GenerateCertificateStatus(ServerHandshakeState state, Org.BouncyCastle.Tls.CertificateStatus certificateStatus) => TlsBridge.Call(() => outer.generateCertificateStatus(J(state), new CertificateStatus(certificateStatus)));
            internal byte[] BaseGenerateCertificateStatus(DTLSServerProtocol.ServerHandshakeState state, CertificateStatus certificateStatus) => base.GenerateCertificateStatus(B(state), certificateStatus.bc);

            protected override byte[] GenerateNewSessionTicket(ServerHandshakeState state, Org.BouncyCastle.Tls.NewSessionTicket newSessionTicket) => TlsBridge.Call(() => outer.generateNewSessionTicket(J(state), new NewSessionTicket(newSessionTicket)));
            internal byte[] BaseGenerateNewSessionTicket(DTLSServerProtocol.ServerHandshakeState state, NewSessionTicket newSessionTicket) => base.GenerateNewSessionTicket(B(state), newSessionTicket.bc);
        }
    }
}
