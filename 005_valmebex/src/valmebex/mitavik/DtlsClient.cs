/*
 * Acts as a DTLS client on top of BouncyCastle's TLS client classes. It supplies the handshake
 * parameters: cipher suites, protocol versions, the use_srtp extension, elliptic curves and
 * certificate authentication. open drives the handshake through DtlsClientProtocol over a
 * DtlsUdpTransport. Outgoing bytes pass through TransportSendCallback, which groups handshake
 * messages into whole flights before handing them to the caller's send callback. Incoming packets
 * are pushed into the transport by receive and drained under connectionLock, and decrypted data
 * goes to onDataDecrypted. Alerts are logged, and those treated as fatal go to onError; the
 * expected call order is construct, set callbacks, open, then send/receive/getKeyingMaterial, and
 * finally close.
 */
namespace valmebex.mitavik
{
    using System;
    using System.Collections.Generic;
    using java.util;
    using org.bouncycastle.crypto.tls;

    /// <summary>
    /// DTLS client.
    /// </summary>
    internal partial class DtlsClient : DefaultTlsClient
    {
        /// <summary>
        /// Local certificate and key; its key also decides which named curve is advertised in
        /// getClientExtensions.
        /// </summary>
        private DtlsCertificate certificate;
        private TlsSession session;
        /// <summary>
        /// Profiles offered in the use_srtp extension and the only values the server's choice may
        /// take.
        /// </summary>
        private int[] supportedSrtpProtectionProfiles;
        /// <summary>
        /// Set by processServerExtensions from the server's answer; stays 0 if the server sent no
        /// usable use_srtp data.
        /// </summary>
        private int selectedSrtpProtectionProfile;
        /// <summary>
        /// Set only by close; once true, alerts are ignored and outgoing packets are dropped.
        /// </summary>
        private bool closed;
        /// <summary>
        /// Expected remote fingerprint, handed to DtlsClientAuthentication to check the server
        /// certificate.
        /// </summary>
        public string remoteFingerprintAlgorithm;
        public string remoteFingerprint;
        private IAction1 onRemoteCertificate;
        private DtlsCipherSuite[] preferredCipherSuites;
        private DtlsProtocolVersion version;

        private IAction1 onDataDecrypted;
        private IAction1 onError;

        /// <summary>
        /// Sized from the connection's receive limit in open and reused for every decrypted record.
        /// </summary>
        private byte[] receiveBuffer;

        /// <summary>
        /// Stays null until open runs; receive pushes packets into it and its send path goes
        /// through TransportSendCallback.
        /// </summary>
        private DtlsUdpTransport transport;
        private DtlsClientProtocol protocol;
        /// <summary>
        /// Null during the handshake and after close; TransportSendCallback and receive use this to
        /// tell handshake traffic from application traffic.
        /// </summary>
        private DTLSTransport connection;
        /// <summary>
        /// Keeps processReceived from running in open and in receive at the same time on the shared
        /// receiveBuffer.
        /// </summary>
        private Object connectionLock;
        /// <summary>
        /// Handshake messages waiting to be sent together; filled and drained only by
        /// TransportSendCallback and sendHandshakeFlight.
        /// </summary>
        private List handshakeFlight = new ArrayList();

        /// <summary>
        /// Get closed.
        /// </summary>
        /// <returns>Closed.</returns>
        public virtual bool getClosed()
        {
            return this.closed;
        }

        /// <summary>
        /// Create a new instance of a DTLS client.
        /// </summary>
        /// <param name="certificate">The local client certificate.</param>
        /// <param name="cipherSuites">The preferred cipher suites.</param>
        /// <param name="version">The preferred DTLS protocol version.</param>
        /// <param name="remoteFingerprint">The remote fingerprint.</param>
        /// <param name="protectionProfiles">he preferred SRTP protection profiles.</param>
        /// <param name="onRemoteCertificate">Invoked when the remote certificate is received.</param>
        public DtlsClient(DtlsCertificate certificate, DtlsCipherSuite[] cipherSuites, DtlsProtocolVersion version, DtlsFingerprint remoteFingerprint, int[] protectionProfiles, IAction1 onRemoteCertificate)
        {
            this.session = null;

            this.certificate = certificate;
            this.preferredCipherSuites = cipherSuites;
            this.version = version;

            this.remoteFingerprintAlgorithm = remoteFingerprint.getAlgorithm();
            this.remoteFingerprint = remoteFingerprint.getValue();
            this.supportedSrtpProtectionProfiles = protectionProfiles;

            this.connectionLock = new Object();

            this.onRemoteCertificate = onRemoteCertificate;
        }

        /// <summary>
        /// The preferred cipher suites.
        /// </summary>
        /// <returns>The cipher suites.</returns>
        public virtual DtlsCipherSuite[] getPreferredCipherSuites()
        {
            return this.preferredCipherSuites;
        }
        
        /// <summary>
        /// The cipher suites.
        /// </summary>
        /// <returns>The BouncyCastle integers for the cipher suites.</returns>
        public override int[] getCipherSuites()
        {
            // Maps each preferred suite, in the same order, to its BouncyCastle integer; an empty
            // preference list gives an empty array.
            var preferredCipherSuites = getPreferredCipherSuites();

            var size = preferredCipherSuites.Length;
            var cipherSuites = new int[size];

            for (var i = 0; i < size; i++)
            {
                cipherSuites[i] = DtlsUtility.convertCipherSuite(getPreferredCipherSuites()[i]);
            }

            return cipherSuites;
        }

        /// <summary>
        /// The local client certficate.
        /// </summary>
        /// <returns>The local DTLS certificate.</returns> 
        public virtual DtlsCertificate getCertificate()
        {
            return this.certificate;
        }

        /// <summary>
        /// The SRTP protection profiles.
        /// </summary>
        /// <returns>The supported protection profiles.</returns>
        public virtual int[] getSupportedSrtpProtectionProfiles()
        {
            return this.supportedSrtpProtectionProfiles;
        }
        /// <summary>
        /// Linear search of the offered profiles. For example, with offered {1, 2} and selected 7
        /// it returns false, which makes processServerExtensions raise a fatal alert; an empty
        /// offered list always gives false.
        /// </summary>
        private bool validateSelectedSrtpProtectionProfile()
        {
            var profiles = this.supportedSrtpProtectionProfiles;
            var profilesLength = profiles.Length;
            for (var i = 0; i < profilesLength; i++)
            {
                var profile = profiles[i];
                if (selectedSrtpProtectionProfile == profile)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The selected SRTP protection profile.
        /// </summary>
        /// <returns>The selected protection profile.</returns>
        public virtual int getSelectedSrtpProtectionProfile()
        {
            return this.selectedSrtpProtectionProfile;
        }
        
        /// <summary>
        /// The remote fingerprint algorithm.
        /// </summary>
        /// <returns>The remote fingerprint algorithm.</returns>
        public virtual string getRemoteFingerprintAlgorithm()
        {
            return this.remoteFingerprintAlgorithm;
        }

        /// <summary>
        /// The remote fingerprint value.
        /// </summary>
        /// <returns>The remote fingerprint value.</returns>
        public virtual string getRemoteFingerprint()
        {
            return this.remoteFingerprint;
        }

        /// <summary>
        /// Invoked when a remote DTLS certificate is received.
        /// </summary>
        /// <returns>The remote certificate handler.</returns> 
        public virtual IAction1 getOnRemoteCertificate()
        {
            return this.onRemoteCertificate;
        }

        /// <summary>
        /// The DTLS version.
        /// </summary>
        /// <returns>The DTLS version.</returns> 
        public virtual DtlsProtocolVersion getVersion()
        {
            return this.version;
        }

        /// <summary>
        /// Set a callback to invoke when decrypted application data is received.
        /// </summary>
        /// <param name="onDataDecrypted">The callback.</param>
        public virtual void setOnDataDecrypted(IAction1 onDataDecrypted)
        {
            this.onDataDecrypted = onDataDecrypted;
        }
        
        /// <summary>
        /// Set a callback to invoke when a DTLS error occurs.
        /// </summary>
        /// <param name="onError">The callback.</param>
        public virtual void setOnError(IAction1 onError)
        {
            this.onError = onError;
        }
        
        /// <summary>
        /// Open the connection.
        /// </summary>
        /// <param name="sendCallback">The callback used to send the packet.</param>
        /// <returns>The connection error.</returns>
        public virtual Error open(IAction1 sendCallback)
        {
            // Any Java exception from setup or the handshake becomes an AgentProtocol Error
            // instead of propagating; null means success.
            try
            {
                this.protocol = new DtlsClientProtocol();
                this.transport = new DtlsUdpTransport(new TransportSendCallback(this, sendCallback));

                // This object is passed as the TLS client, so the overrides below supply the
                // handshake parameters. Until connect returns, connection is null, so receive only
                // queues packets in the transport.
                this.connection = this.protocol.connect(this, this.transport);
                lock (this.connectionLock)
                {
                    // The buffer must hold a full record at the connection's receive limit, or
                    // reads would be truncated.
                    this.receiveBuffer = new byte[this.connection.getReceiveLimit()];
                    // Delivers any application data already queued once the connection exists; it
                    // runs under the lock so a concurrent receive cannot read the buffer at the
                    // same time.
                    this.processReceived();
                }

                // Did not connect.
                if (this.closed)
                {
                    // Only close sets closed, so a close during the handshake (for example from an
                    // error handler) is reported here as a failed connect.
                    return new Error(ErrorCode.AgentProtocol, new java.lang.Exception("Could not connect to DTLS server."));
                }
            }
            catch (java.lang.Exception ex)
            {
                return new Error(ErrorCode.AgentProtocol, ex);
            }

            return null;
        }

        /// <summary>
        /// Precondition: handshakeFlight holds at least one message. The first message's raw data
        /// has the others' raw data appended in order, giving one packet for the whole flight.
        /// </summary>
        private void sendHandshakeFlight(IAction1 sendCallback)
        {
            var flight = ((DtlsMessage)handshakeFlight.get(0)).getRaw();

            for (int i = 1; i < handshakeFlight.size(); i++)
            {
                flight.append(((DtlsMessage)handshakeFlight.get(i)).getRaw());
            }

            // The list is cleared before the callback runs, so messages produced during or after
            // the send start a new flight.
            handshakeFlight.clear();

            sendCallback.invoke(flight);
        }

        /// <summary>
        /// Send a packet.
        /// </summary>
        /// <param name="packet">The packet data.</param>
        public virtual void send(DataBuffer packet)
        {
            // Before the handshake finishes or after close there is no connection, and the packet
            // is silently dropped.
            if (this.connection != null)
            {
                try
                {
                    this.connection.send(packet.getData(), packet.getIndex(), packet.getLength());
                }
                catch (java.lang.Exception ex)
                { 
                    // Failures are not thrown to the caller; they are reported only through
                    // onError, if one is set.
                    var onError = this.onError;
                    if (onError != null)
                    {
                        onError.invoke(new java.lang.Exception(java.lang.String.format("DTLS client could not process outgoing message.", new object[] { ex.getMessage() })));
                    }
                }
            }
        }

        /// <summary>
        /// Receive a packet.
        /// </summary>
        /// <param name="packet">The packet data.</param>
        public virtual void receive(DataBuffer packet)
        {
            // A null connection means the handshake is still running (or the client is closed), so
            // the packet is only logged here.
            if (this.connection == null)
            {
                Log.debug(java.lang.String.format(Locale.getDefault(), "Received DTLS packet (%d bytes).", new object[] { java.lang.Integer.valueOf(packet.getLength()) }));
            }

            lock (this.connectionLock)
            {
                if (this.transport != null)
                {
                    // Queues the packet for whichever reader is active: the handshake inside
                    // connect, or processReceived below.
                    this.transport.push(packet);
                }

                this.processReceived();
            }
        }

        /// <summary>
        /// Reads records with a zero wait until receive returns -1, which ends the loop. A read of
        /// 0 delivers nothing, and a positive read hands the first read bytes of receiveBuffer to
        /// onDataDecrypted. Any exception stops the loop and goes to onError.
        /// </summary>
        private void processReceived()
        {
            if (this.connection != null && this.receiveBuffer != null)
            {
                try
                {
                    int read;
                    while ((read = connection.receive(this.receiveBuffer, 0, this.receiveBuffer.Length, 0)) != -1)
                    {
                        if (read > 0)
                        {
                            this.onDataDecrypted.invoke(DataBuffer.wrap(this.receiveBuffer, 0, read));
                        }
                    }
                }
                catch (java.lang.Exception ex)
                { 
                    var onError = this.onError;
                    if (onError != null)
                    {
                        onError.invoke(new java.lang.Exception(java.lang.String.format("DTLS client could not process incoming message.", new object[] { ex.getMessage() })));
                    }
                }
            }
        }

        /// <summary>
        /// Close the session.
        /// </summary>
        public virtual void close()
        {
            // Teardown runs in the order connection, protocol, transport. Each step swallows its
            // own exception so the later steps and the closed flag still run; calling close twice
            // is harmless because each field is null-checked.
            if (this.connection != null)
            {
                try
                {
                    this.connection.close();
                }
                catch (java.lang.Exception)
                { 
                }

                connection = null;
            }

            if (this.protocol != null)
            {
                try
                {
                    this.protocol.cancel();
                }
                catch (java.lang.Exception)
                { 
                }

                this.protocol = null;
            }

            if (this.transport != null)
            {
                try
                {
                    this.transport.close();
                }
                catch (java.lang.Exception)
                { 
                }

                this.transport = null;
            }

            // Set even if open was never called, so getClosed becomes true in every case.
            this.closed = true;
        }

        /// <summary>
        /// Get data's keying material.
        /// </summary>
        /// <returns>The keying material.</returns>
        public virtual byte[] getKeyingMaterial()
        {
            // Uses the TLS context that exists only after the handshake, so this belongs after a
            // successful open.
            var clientContext = context;
            // Exports 60 bytes with the SRTP exporter label and no context value; 60 is enough for
            // two 16-byte keys and two 14-byte salts (2 × (16 + 14) = 60).
            return clientContext.exportKeyingMaterial("EXTRACTOR-dtls_srtp", null, 60);
        }

        /// <summary>
        /// Get the session to resume.
        /// </summary>
        /// <returns>The existing session.</returns>
        public override TlsSession getSessionToResume()
        {
            // Null until a handshake has completed with a resumable session, which leads to a full
            // handshake.
            return session;
        }

        /// <summary>
        /// Notify the client that an alert was raised.
        /// </summary>
        /// <param name="alertLevel">The alert level.</param>
        /// <param name="alertDescription">The alert description.</param>
        /// <param name="message">The message.</param>
        /// <param name="cause">The cause.</param>
        public virtual void notifyAlertRaised(byte alertLevel, byte alertDescription, string message, java.lang.Exception cause)
        {
            // Add java sign bit.
            int javaAlertLevel = (sbyte)alertLevel;
            // For example, a byte of 2 stays 2, while values above 127 turn negative as they would
            // in Java, so comparisons with the BouncyCastle constants work.
            int javaAlertDescription = (sbyte)alertDescription;

            // Alerts raised during or after close are ignored, so teardown produces no log noise
            // or error callbacks.
            if (!this.closed)
            {
                var isFatal = false;

                var inner = cause != null ? java.lang.String.format(", Inner exception: %s", new object[] { cause.getMessage() }) : "";
                var newMessage = java.lang.String.format(Locale.getDefault(), "DTLS client raised alert. (Level: %s, Description: %s, Message: '%s')", new object[] { java.lang.String.valueOf(javaAlertLevel), java.lang.String.valueOf(javaAlertDescription), message });

                // A local close_notify warning is expected during close and is only debug-logged;
                // other warnings are logged as warnings. None of these are fatal.
                if (javaAlertLevel == AlertLevel.warning)
                {
                    if (javaAlertDescription == AlertDescription.close_notify)
                    {
                        newMessage = "Local DTLS client closed connection.";

                        if (cause == null)
                        {
                            Log.debug(newMessage);
                        }
                        else
                        {
                            Log.debug(newMessage, cause);
                        }

                        isFatal = false;
                    }
                    else
                    {
                        if (cause == null)
                        {
                            Log.warn(newMessage);
                        }
                        else
                        {
                            Log.warn(newMessage, cause);
                        }
                    }
                }
                else if (javaAlertLevel == AlertLevel.fatal)
                {
                    // Fatal alerts raised locally are not logged here; they go only to onError,
                    // using the formatted message.
                    isFatal = true;
                }
                else
                {
                    if (cause == null)
                    {
                        Log.debug(newMessage);
                    }
                    else
                    {
                        Log.debug(newMessage, cause);
                    }
                }

                // Only the fatal branch reaches onError; other levels end after logging.
                if (isFatal)
                {
                    var onError = this.onError;
                    if (onError != null)
                    {
                        onError.invoke(new java.lang.Exception(newMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Notify the client that an alert was received.
        /// </summary>
        /// <param name="alertLevel">The alert level.</param>
        /// <param name="alertDescription">The alert description.</param>
        public virtual void notifyAlertReceived(byte alertLevel, byte alertDescription)
        {
            // Add java sign bit.
            int javaAlertLevel = (sbyte)alertLevel;
            int javaAlertDescription = (sbyte)alertDescription;

            if (!this.closed)
            {
                var isFatal = false;

                // Same sign-extended level and description as in notifyAlertRaised, formatted for
                // logging.
                var newMessage = java.lang.String.format(Locale.getDefault(), "DTLS client received alert. (Level: %s, Description: %s)", new object[] { java.lang.String.valueOf(javaAlertLevel), java.lang.String.valueOf(javaAlertDescription) });

                if (javaAlertLevel == AlertLevel.warning)
                {
                    // The server's close_notify is treated as fatal so that onError tells the
                    // owner the connection has ended.
                    if (javaAlertDescription == AlertDescription.close_notify)
                    {
                        newMessage = "Remote DTLS server closed connection.";

                        isFatal = true;
                    }
                    else
                    {
                        Log.warn(newMessage);
                    }
                }
                else if (javaAlertLevel == AlertLevel.fatal)
                {
                    // Received fatal alerts are both error-logged and passed to onError; unknown
                    // levels are only debug-logged.
                    Log.error(newMessage);

                    isFatal = true;
                }
                else
                {
                    Log.debug(newMessage);
                }

                if (isFatal)
                {
                    var onError = this.onError;
                    if (onError != null)
                    {
                        onError.invoke(new java.lang.Exception(newMessage));
                    }
                }
            }
        }

        public override ProtocolVersion getClientVersion()
        {
            // Any version other than Dtls10 asks for DTLS 1.2. With a minimum of 1.0, the server may
            // still pick 1.0.
            if (this.version == DtlsProtocolVersion.Dtls10)
            {
                return ProtocolVersion.DTLSv10;
            }
            else
            {
                return ProtocolVersion.DTLSv12;
            }
        }

        /// <summary>
        /// Allowing DTLS 1.0 as the minimum lets the handshake succeed when a server answers a 1.2
        /// offer with 1.0.
        /// </summary>
        public override ProtocolVersion getMinimumVersion()
        {
            return ProtocolVersion.DTLSv10;
        }

        public override Hashtable getClientExtensions()
        {
            // Starts from the base class extensions, creating the table if the base returns none.
            var clientExtensions = TlsExtensionsUtils.ensureExtensionsInitialised(base.getClientExtensions());
            if (this.supportedSrtpProtectionProfiles != null)
            {
                // Offers every supported profile, with no MKI value; when the profile list is
                // null, no use_srtp extension is sent.
                TlsSRTPUtils.addUseSRTPExtension(clientExtensions, new UseSRTPData(this.supportedSrtpProtectionProfiles, null));
            }

            // Curve and point-format extensions are added only when an ECC suite is offered and
            // the local key is ECDSA.
            if (TlsECCUtils.containsECCCipherSuites(this.getCipherSuites()))
            {
                var asymmetricKey = this.getCertificate().getKey();
                if (asymmetricKey.getType() == AsymmetricKeyType.Ecdsa)
                {
                    var key = (EcdsaKey)asymmetricKey;
                    // Advertises only the local key's curve. For a curve outside these three,
                    // namedCurves keeps whatever value it already had.
                    if (key.getNamedCurve() == EcdsaNamedCurve.getSecp256r1())
                    {
                        this.namedCurves = new int[] { NamedCurve.secp256r1 };
                    }
                    else if (key.getNamedCurve() == EcdsaNamedCurve.getSecp384r1())
                    {
                        this.namedCurves = new int[] { NamedCurve.secp384r1 };
                    }
                    else if (key.getNamedCurve() == EcdsaNamedCurve.getSecp521r1())
                    {
                        this.namedCurves = new int[] { NamedCurve.secp521r1 };
                    }

                    // Only uncompressed points are advertised.
                    this.clientECPointFormats = new short[] { ECPointFormat.uncompressed };

                    TlsECCUtils.addSupportedEllipticCurvesExtension(clientExtensions, this.namedCurves);
                    TlsECCUtils.addSupportedPointFormatsExtension(clientExtensions, this.clientECPointFormats);
                }
            }

            return clientExtensions;
        }

        public override void processServerExtensions(Hashtable serverExtensions)
        {
            // The base processing runs first, so its own extension checks apply before the SRTP
            // checks.
            base.processServerExtensions(serverExtensions);

            if (serverExtensions != null && this.supportedSrtpProtectionProfiles != null)
            {
                var useSrtpData = TlsSRTPUtils.getUseSRTPExtension(serverExtensions);
                // A missing extension, or one with no profiles, is accepted and leaves the
                // selected profile unchanged.
                if (useSrtpData != null && ((useSrtpData.getProtectionProfiles() != null) && (useSrtpData.getProtectionProfiles().Length > 0)))
                {
                    // Only the server's first profile is used; for example, a server answering {2}
                    // against offered {1, 2} selects 2.
                    this.selectedSrtpProtectionProfile = useSrtpData.getProtectionProfiles()[0];
                    if (!validateSelectedSrtpProtectionProfile())
                    {
                        // illegal_parameter
                        var alertDescription = 47;
                        throw new TlsFatalAlert((short)alertDescription);
                    }
                }
            }
        }

        public override TlsAuthentication getAuthentication()
        {
            // Certificate handling is delegated with the expected fingerprint and the
            // remote-certificate callback, so rejection of a server certificate happens there.
            return new DtlsClientAuthentication(context, this.certificate, this.remoteFingerprintAlgorithm, this.remoteFingerprint, this.onRemoteCertificate);
        }

        public override void notifyHandshakeComplete()
        {
            base.notifyHandshakeComplete();

            // Keeps the session for getSessionToResume; a null value leaves any earlier session in
            // place.
            var resumableSession = context.getResumableSession();
            if (resumableSession != null)
            {
                session = resumableSession;
            }
        }

        /// <summary>
        /// Sits between the DTLS transport and the caller's send callback. During the handshake it
        /// buffers parsed messages and releases them as whole flights; afterwards it forwards every
        /// packet directly.
        /// </summary>
        private class TransportSendCallback : java.lang.Object, IAction1
        {
            private DtlsClient client;
            private IAction1 sendCallback;

            internal TransportSendCallback(DtlsClient client, IAction1 sendCallback)
            {
                this.client = client;
                this.sendCallback = sendCallback;
            }

            public virtual void invoke(byte[] packet)
            {
                // All messages of a flight need to be sent in a single packet, so invoke the callback
                // once the flight is complete.
                if (!client.getClosed())
                {
                    // A null connection means the handshake is still running, so packets are split
                    // into messages and buffered instead of being sent one by one.
                    if (client.connection == null)
                    {
                        Log.debug(java.lang.String.format(Locale.getDefault(), "Sending DTLS packet (%d bytes).", new object[] { java.lang.Integer.valueOf(packet.Length) }));

                        // A null parse result adds nothing; the flight checks below then run on
                        // the messages already buffered.
                        var messages = DtlsMessage.parseMultiple(DataBuffer.wrap(packet));
                        if (messages != null)
                        {
                            foreach (var message in messages)
                            {
                                client.handshakeFlight.add(message);
                            }
                        }

                        if (client.handshakeFlight.size() >= 1)
                        {
                            var lastMessage = (DtlsMessage)client.handshakeFlight.get(client.handshakeFlight.size() - 1);

                            // A ClientHello ends its own flight, so it is sent as soon as it is
                            // the latest message.
                            if (lastMessage.getContentType() == DtlsContentType.getHandshake() && lastMessage.getHandshakeType() == DtlsHandshakeType.getClientHello())
                            {
                                client.sendHandshakeFlight(sendCallback);
                            }
                            else if (client.handshakeFlight.size() >= 2)
                            {
                                // A handshake message right after ChangeCipherSpec ends a flight.
                                // For example, Certificate, ClientKeyExchange, ChangeCipherSpec
                                // and a final handshake message are held until that last one
                                // arrives, then sent as one packet.
                                var previousMessage = (DtlsMessage)client.handshakeFlight.get(client.handshakeFlight.size() - 2);

                                if (previousMessage.getContentType() == DtlsContentType.getChangeCipherSpec() && lastMessage.getContentType() == DtlsContentType.getHandshake())
                                {
                                    client.sendHandshakeFlight(sendCallback);
                                }
                            }
                        }
                    }
                    else
                    {
                        // After the handshake, each encrypted record is forwarded at once, wrapped
                        // in a DataBuffer.
                        sendCallback.invoke(DataBuffer.wrap(packet));
                    }
                }
            }

            /// <summary>
            /// Adapts the untyped IAction1 entry point to the byte[] overload; a non-byte[]
            /// argument fails the cast.
            /// </summary>
            public virtual void invoke(object obj)
            {
                invoke((byte[])obj);
            }
        }
    }
}
