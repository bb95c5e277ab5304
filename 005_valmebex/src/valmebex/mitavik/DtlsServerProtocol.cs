/*
 * Adds debug logging to the Bouncy Castle DTLS server handshake: each override logs which client
 * message is being processed or which server message is being generated, then calls the base
 * method with the same arguments. The generate methods return the base result unchanged, so
 * handshake behaviour is the library's own. Logging happens before the base call, so a step that
 * throws is still logged.
 */
using java.security;
using org.bouncycastle.crypto.tls;

namespace valmebex.mitavik
{
    internal class DtlsServerProtocol : DTLSServerProtocol
    {
        /// <summary>
        /// Gives the base protocol a fresh SecureRandom as its source of randomness for handshakes.
        /// </summary>
        public DtlsServerProtocol() : base(new SecureRandom())
        {
        }

        protected override void processCertificateVerify(ServerHandshakeState state, byte[] body, TlsHandshakeHash prepareFinishHash)
        {
            // Logging before delegating means a verify failure thrown by the base still leaves a
            // trace of the step reached.
            Log.debug("Processing DTLS 'certificate verify' message.");
            base.processCertificateVerify(state, body, prepareFinishHash);
        }

        protected override void processClientCertificate(ServerHandshakeState state, byte[] body)
        {
            Log.debug("Processing DTLS 'client certificate' message.");
            base.processClientCertificate(state, body);
        }

        protected override void processClientHello(ServerHandshakeState state, byte[] body)
        {
            Log.debug("Processing DTLS 'client hello' message.");
            base.processClientHello(state, body);
        }

        protected override void processClientKeyExchange(ServerHandshakeState state, byte[] body)
        {
            Log.debug("Processing DTLS 'client key exchange' message.");
            base.processClientKeyExchange(state, body);
        }

        protected override void processClientSupplementalData(ServerHandshakeState state, byte[] body)
        {
            Log.debug("Processing DTLS 'client supplemental data' message.");
            base.processClientSupplementalData(state, body);
        }

        /// <summary>
        /// The base checks the received verify data against expected_verify_data and throws on
        /// mismatch; the log line marks that check.
        /// </summary>
        protected override void processFinished(byte[] body, byte[] expected_verify_data)
        {
            Log.debug("Processing DTLS 'finished' message.");
            base.processFinished(body, expected_verify_data);
        }

        protected override byte[] generateCertificateRequest(ServerHandshakeState state, CertificateRequest certificateRequest)
        {
            // Each generate override hands back the base's encoded message bytes untouched.
            Log.debug("Generating DTLS 'certificate request' message.");
            return base.generateCertificateRequest(state, certificateRequest);
        }

        protected override byte[] generateCertificateStatus(ServerHandshakeState state, CertificateStatus certificateStatus)
        {
            Log.debug("Generating DTLS 'certificate status' message.");
            return base.generateCertificateStatus(state, certificateStatus);
        }

        protected override byte[] generateNewSessionTicket(ServerHandshakeState state, NewSessionTicket newSessionTicket)
        {
            Log.debug("Generating DTLS 'new session ticket' message.");
            return base.generateNewSessionTicket(state, newSessionTicket);
        }

        protected override byte[] generateServerHello(ServerHandshakeState state)
        {
            // This is the server's first reply after the client hello.
            Log.debug("Generating DTLS 'server hello' message.");
            return base.generateServerHello(state);
        }
    }
}
