/*
 * Extends Bouncy Castle's DTLS client handshake so that each message the client parses or builds
 * first writes a debug line naming that message. Each override then delegates to the base
 * implementation with the same arguments. No override changes state, arguments or results, so
 * handshake order, validation and failures are exactly those of DTLSClientProtocol. Because the
 * log call comes first, a line is written even when the base method then throws, so the last
 * logged message shows where a failed handshake stopped.
 */
using System.Runtime.CompilerServices;
using java.security;
using org.bouncycastle.crypto.tls;
using java.io;
using IKVM.Attributes;
using IKVM.Runtime;

namespace valmebex.mitavik
{
    internal class DtlsClientProtocol : DTLSClientProtocol
    {
        /// <summary>
        /// Gives each instance a new SecureRandom as the random source the base protocol draws on.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 139, 66, 110 })]
        public DtlsClientProtocol()
            : base(new java.security.SecureRandom())
        {
        }

        /// <summary>
        /// Logged when the server asks for a client certificate, before the base class parses the
        /// request body.
        /// </summary>
        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 138, 98, 139, 107 })]
        protected internal override void processCertificateRequest(DTLSClientProtocol.ClientHandshakeState state, byte[] body)
        {
            Log.debug("Processing DTLS 'certificate request' message.");
            base.processCertificateRequest(state, body);
        }

        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 136, 66, 139, 107 })]
        protected internal override void processCertificateStatus(DTLSClientProtocol.ClientHandshakeState state, byte[] body)
        {
            Log.debug("Processing DTLS 'certificate status' message.");
            base.processCertificateStatus(state, body);
        }

        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 135, 162, 139, 107 })]
        protected internal override void processFinished(byte[] body, byte[] expected_verify_data)
        {
            Log.debug("Processing DTLS 'finished' message.");
            base.processFinished(body, expected_verify_data);
        }

        /// <summary>
        /// Unlike the void handlers, this one returns the base result, passed back untouched.
        /// </summary>
        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 133, 130, 139 })]
        protected internal override byte[] processHelloVerifyRequest(DTLSClientProtocol.ClientHandshakeState state, byte[] body)
        {
            Log.debug("Processing DTLS 'hello verify request' message.");
            return base.processHelloVerifyRequest(state, body);
        }

        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 131, 98, 139, 107 })]
        protected internal override void processNewSessionTicket(DTLSClientProtocol.ClientHandshakeState state, byte[] body)
        {
            Log.debug("Processing DTLS 'new session ticket' message.");
            base.processNewSessionTicket(state, body);
        }

        /// <summary>
        /// Returns the base method's parsed server certificate unchanged, so anything that inspects
        /// it later sees exactly what the base class produced.
        /// </summary>
        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 129, 66, 139 })]
        protected internal override org.bouncycastle.crypto.tls.Certificate processServerCertificate(DTLSClientProtocol.ClientHandshakeState state, byte[] body)
        {
            Log.debug("Processing DTLS 'server certificate' message.");
            return base.processServerCertificate(state, body);
        }

        /// <summary>
        /// The server hello carries the server's negotiation choices, and the base class applies
        /// them to the handshake state; this override adds only the log line.
        /// </summary>
        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 128, 162, 139, 107 })]
        protected internal override void processServerHello(DTLSClientProtocol.ClientHandshakeState state, byte[] body)
        {
            Log.debug("Processing DTLS 'server hello' message.");
            base.processServerHello(state, body);
        }

        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 126, 130, 139, 107 })]
        protected internal override void processServerKeyExchange(DTLSClientProtocol.ClientHandshakeState state, byte[] body)
        {
            Log.debug("Processing DTLS 'server key exchange' message.");
            base.processServerKeyExchange(state, body);
        }

        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 124, 98, 139, 107 })]
        protected internal override void processServerSupplementalData(DTLSClientProtocol.ClientHandshakeState state, byte[] body)
        {
            Log.debug("Processing DTLS 'server supplemental data' message.");
            base.processServerSupplementalData(state, body);
        }

        /// <summary>
        /// Each generate override logs before the message is built, so a failure during building
        /// still leaves a "Generating" line as the last entry.
        /// </summary>
        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 122, 66, 139 })]
        protected internal override byte[] generateCertificateVerify(DTLSClientProtocol.ClientHandshakeState state, DigitallySigned certificateVerify)
        {
            Log.debug("Generating DTLS 'certificate verify' message.");
            return base.generateCertificateVerify(state, certificateVerify);
        }

        /// <summary>
        /// The base result is the encoded message body, returned without modification.
        /// </summary>
        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 121, 162, 139 })]
        protected internal override byte[] generateClientHello(DTLSClientProtocol.ClientHandshakeState state, TlsClient client)
        {
            Log.debug("Generating DTLS 'client hello' message.");
            return base.generateClientHello(state, client);
        }

        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 119, 130, 139 })]
        protected internal override byte[] generateClientKeyExchange(DTLSClientProtocol.ClientHandshakeState state)
        {
            Log.debug("Generating DTLS 'client key exchange' message.");
            return base.generateClientKeyExchange(state);
        }
    }
}
