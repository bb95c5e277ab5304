/*
 * Runs the server side of a DTLS handshake on the Bouncy Castle TLS classes, then carries
 * encrypted application data both ways. open builds the protocol and a transport whose outgoing
 * datagrams go to DtlsServer_InnerClass. Until a connection exists, that class collects parsed
 * handshake records in handshakeFlight and releases each complete flight as one buffer through the
 * caller's send callback; after that it forwards packets unchanged. Incoming datagrams enter
 * through receive, are pushed into the transport, and processReceived drains decrypted data to
 * onDataDecrypted under connectionLock. The overrides pick suites, versions, keys and an SRTP
 * profile, request a client certificate and check its fingerprint; alerts and failures go to
 * onError, and close tears everything down.
 */
using System;
using IKVM.Attributes;

namespace valmebex.mitavik
{
    using System.Runtime.CompilerServices;

    internal class DtlsServer : org.bouncycastle.crypto.@tls.DefaultTlsServer
    {
        private DtlsCertificate certificate;
        /// <summary>
        /// Set only by close; once true, the alert handlers report nothing, the inner class drops
        /// outgoing packets, and open returns an error.
        /// </summary>
        private bool closed;
        private int[] supportedSrtpProtectionProfiles;
        private int[] clientSrtpProtectionProfiles;
        /// <summary>
        /// Starts at -1, meaning no profile has been negotiated; getServerExtensions adds use_srtp
        /// only when this is zero or above.
        /// </summary>
        private int selectedSrtpProtectionProfile;
        public string remoteFingerprintAlgorithm;
        public string remoteFingerprint;
        private IAction1 onRemoteCertificate;
        /// <summary>
        /// Allocated in open once the connection exists, sized to the connection's receive limit;
        /// processReceived does nothing while it is null.
        /// </summary>
        private byte[] receiveBuffer;
        private IAction1 onDataDecrypted;
        private IAction1 onError;
        private DtlsCipherSuite[] preferredCipherSuites;
        private DtlsProtocolVersion minVersion;
        private DtlsProtocolVersion maxVersion;
        private DtlsUdpTransport transport;
        private DtlsServerProtocol protocol;
        private org.bouncycastle.crypto.@tls.DTLSTransport connection;
        /// <summary>
        /// Serialises pushing packets into the transport with draining decrypted data, so receive
        /// and the tail of open never read the connection at the same time.
        /// </summary>
        private object connectionLock;
        /// <summary>
        /// Outgoing handshake messages held back until a flight is complete; it is only filled
        /// while connection is null.
        /// </summary>
        private java.util.List handshakeFlight;

        public virtual bool getClosed()
        {
            return closed;
        }

        /// <summary>
        /// Static accessors that let DtlsServer_InnerClass reach this server's private connection,
        /// flight list and flush method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static org.bouncycastle.crypto.@tls.DTLSTransport _c_connection(DtlsServer ptr_)
        {
            return ptr_.connection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static java.util.List _c_handshakeFlight(DtlsServer ptr_)
        {
            return ptr_.handshakeFlight;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void _c_sendHandshakeFlight(DtlsServer ptr_, IAction1 p0)
        {
            ptr_.sendHandshakeFlight(p0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void sendHandshakeFlight(IAction1 sendCallback)
        {
            // Requires at least one queued message, since get(0) is read unconditionally; the
            // inner class only calls this when the list is non-empty.
            var message = ((DtlsMessage)handshakeFlight.get(0)).getRaw();
            for (var i = 1; i < handshakeFlight.size(); ++i)
            {
                message.append(((DtlsMessage)handshakeFlight.get(i)).getRaw());
            }
            // The list is emptied before the callback runs, so the next flight starts from an
            // empty list even if the callback sends more data.
            handshakeFlight.clear();
            sendCallback.invoke(message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void processReceived()
        {
            // Before open finishes, or after close, there is no connection, so incoming packets
            // only feed the transport and nothing is read here.
            if (connection != null && receiveBuffer != null)
            {
                try
                {
                    int count = 0;
                    // Drains every decrypted record now available: each positive count is passed
                    // on as a view over the shared receiveBuffer, and the loop stops when receive
                    // returns -1; a zero count just loops again.
                    while (count != -1)
                    {
                        count = connection.receive(receiveBuffer, 0, receiveBuffer.Length, 0);
                        if (count > 0)
                        {
                            // The wrapped buffer shares receiveBuffer, so its contents are only
                            // valid until the next receive overwrites them.
                            onDataDecrypted.invoke(DataBuffer.wrap(receiveBuffer, 0, count));
                        }
                    }
                }
                catch (java.lang.Exception e)
                {
                    IAction1 onError = this.onError;
                    if (onError != null)
                    {
                        onError.invoke((java.lang.Exception)new java.lang.Exception(java.lang.String.format("DTLS server could not process incoming message.", new object[] { java.lang.Throwable.instancehelper_getMessage(e) })));
                    }
                }
            }
        }

        public virtual DtlsCipherSuite[] getPreferredCipherSuites()
        {
            return preferredCipherSuites;
        }

        /// <summary>
        /// Scans the server's own profiles in order and, for each, the client's list, so the first
        /// server entry the client also offers wins. Example: supported {1, 2} and client {2, 1}
        /// selects 1, not the client's first choice 2. With no overlap it returns false and the
        /// selection stays -1.
        /// </summary>
        private bool selectSrtpProtectionProfile()
        {
            int[] supportedSrtpProtectionProfiles = this.supportedSrtpProtectionProfiles;
            int[] array = supportedSrtpProtectionProfiles;
            int length = array.Length;
            int i = 0;
            while (i < length)
            {
                int supportedSrtpProtectionProfile = array[i];
                int[] clientSrtpProtectionProfiles = this.clientSrtpProtectionProfiles;
                int[] array2 = clientSrtpProtectionProfiles;
                int length2 = array2.Length;
                int j = 0;
                while (j < length2)
                {
                    int clientSrtpProtectionProfile = array2[j];
                    if (clientSrtpProtectionProfile == supportedSrtpProtectionProfile)
                    {
                        selectedSrtpProtectionProfile = clientSrtpProtectionProfile;
                        return true;
                    }
                    ++j;
                }
                ++i;
            }
            return false;
        }

        public virtual DtlsCertificate getCertificate()
        {
            return certificate;
        }

        public virtual int[] getSupportedSrtpProtectionProfiles()
        {
            return supportedSrtpProtectionProfiles;
        }

        public virtual int[] getClientSrtpProtectionProfiles()
        {
            return clientSrtpProtectionProfiles;
        }

        public virtual void setClientSrtpProtectionProfiles(int[] clientSrtpProtectionProfiles)
        {
            this.clientSrtpProtectionProfiles = clientSrtpProtectionProfiles;
        }

        public virtual int getSelectedSrtpProtectionProfile()
        {
            return selectedSrtpProtectionProfile;
        }

        public virtual string getRemoteFingerprintAlgorithm()
        {
            return remoteFingerprintAlgorithm;
        }

        public virtual string getRemoteFingerprint()
        {
            return remoteFingerprint;
        }

        public virtual IAction1 getOnRemoteCertificate()
        {
            return onRemoteCertificate;
        }

        public virtual void setOnDataDecrypted(IAction1 callback)
        {
            onDataDecrypted = callback;
        }

        public virtual void setOnError(IAction1 onError)
        {
            this.onError = onError;
        }

        public virtual DtlsProtocolVersion getMinVersion()
        {
            return minVersion;
        }

        public virtual DtlsProtocolVersion getMaxVersion()
        {
            return maxVersion;
        }

        /// <summary>
        /// remoteFingerprint is dereferenced here, so it must not be null; its algorithm and value
        /// are kept as strings for notifyClientCertificate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DtlsServer(DtlsCertificate certificate, DtlsCipherSuite[] cipherSuites, DtlsProtocolVersion minVersion, DtlsProtocolVersion maxVersion, DtlsFingerprint remoteFingerprint, int[] protectionProfiles, IAction1 onRemoteCertificate)
        {
            this.handshakeFlight = new java.util.ArrayList();
            this.certificate = certificate;
            this.preferredCipherSuites = cipherSuites;
            this.minVersion = minVersion;
            this.maxVersion = maxVersion;
            this.remoteFingerprintAlgorithm = remoteFingerprint.getAlgorithm();
            this.remoteFingerprint = remoteFingerprint.getValue();
            this.supportedSrtpProtectionProfiles = protectionProfiles;
            // -1 marks that no SRTP profile has been chosen yet.
            this.selectedSrtpProtectionProfile = -1;
            this.connectionLock = new object();
            this.onRemoteCertificate = onRemoteCertificate;
        }

        /// <summary>
        /// Sets up the handshake and returns null on success or an Error with
        /// ConnectionEstablishmentFailure; exceptions from the handshake are returned, not thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Error open(IAction1 sendCallback)
        {
            try
            {
                protocol = new DtlsServerProtocol();
                // The transport's outgoing packets go to the inner class, which batches handshake
                // flights and later passes packets to sendCallback.
                transport = new DtlsUdpTransport(new DtlsServer_InnerClass(this, sendCallback));
                // connectionLock is not held during accept, so receive can keep pushing handshake
                // packets into the transport while accept runs.
                connection = protocol.accept(this, transport);
                lock (connectionLock)
                {
                    receiveBuffer = new byte[connection.getReceiveLimit()];
                    // Drains any application data that arrived along with the final handshake
                    // packets, before the caller starts delivering more.
                    processReceived();
                }
                Error error = null;
                // If close ran while the handshake was still in progress, the handshake is
                // reported as failed even though accept returned.
                if (closed)
                {
                    error = new Error(ErrorCode.ConnectionEstablishmentFailure, new java.lang.Exception("Could not accept DTLS client connection."));
                }
                return error;
            }
            catch (java.lang.Exception e)
            {
                return new Error(ErrorCode.ConnectionEstablishmentFailure, e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void receive(DataBuffer packet)
        {
            // Logging only while no connection exists means only handshake-phase packets are
            // logged.
            if (connection == null)
            {
                Log.debug(java.lang.String.format(java.util.Locale.getDefault(), "Received DTLS packet (%d bytes).", new object[] { java.lang.Integer.valueOf(packet.getLength()) }));
            }
            lock (connectionLock)
            {
                // Before open has created the transport, the packet is dropped and processReceived
                // finds no connection.
                if (transport != null)
                {
                    transport.push(packet);
                }
                processReceived();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void send(DataBuffer packet)
        {
            // Outgoing data is dropped without notice until the handshake has completed, and again
            // after close.
            if (connection != null)
            {
                try
                {
                    connection.send(packet.getData(), packet.getIndex(), packet.getLength());
                }
                catch (java.lang.Exception e)
                {
                    IAction1 onError = this.onError;
                    if (onError != null)
                    {
                        onError.invoke((java.lang.Exception)new java.lang.Exception(java.lang.String.format("DTLS server could not process outgoing message.", new object[] { java.lang.Throwable.instancehelper_getMessage(e) })));
                    }
                }
            }
        }

        /// <summary>
        /// Each step ignores its own exception and clears its field, so close can be called more
        /// than once and a failure in one step does not stop the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void close()
        {
            if (connection != null)
            {
                try
                {
                    connection.close();
                }
                catch (java.lang.Exception)
                {
                }
                connection = null;
            }
            if (protocol != null)
            {
                try
                {
                    protocol.cancel();
                }
                catch (java.lang.Exception)
                {
                }
                protocol = null;
            }
            if (transport != null)
            {
                try
                {
                    transport.close();
                }
                catch (java.lang.Exception)
                {
                }
                transport = null;
            }
            // closed is set last; it is not guarded by connectionLock.
            closed = true;
        }

        /// <summary>
        /// Exports a fixed 60 bytes under the DTLS-SRTP exporter label with no context value,
        /// whichever protection profile was selected; it relies on the handshake context, so it is
        /// only meaningful after open succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] getKeyingMaterial()
        {
            return context.exportKeyingMaterial("EXTRACTOR-dtls_srtp", null, 60);
        }

        /// <summary>
        /// Called by Bouncy Castle when this side sends an alert; nothing is logged or reported
        /// once closed is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void notifyAlertRaised(byte alertLevel, byte alertDescription, string message, java.lang.Exception cause)
        {
            int intAlertLevel = alertLevel;
            int intAlertDescription = alertDescription;
            if (!closed)
            {
                bool raise = false;
                string inner = (cause != null) ? java.lang.String.format(", Inner exception: %s", new object[] { java.lang.Throwable.instancehelper_getMessage(cause) }) : "";
                string errorMessage = java.lang.String.format(java.util.Locale.getDefault(), "DTLS server raised alert. (Level: %s, Description: %s, Message: '%s'%s)", new object[] { java.lang.String.valueOf(intAlertLevel), java.lang.String.valueOf(intAlertDescription), message, inner });
                // Alert level 1 is a warning in TLS; description 0 is close_notify, logged at
                // debug and never raised, while other warnings are logged at warn and not raised.
                if (intAlertLevel == 1)
                {
                    if (intAlertDescription == 0)
                    {
                        errorMessage = "Local DTLS server closed connection.";
                        if (cause == null)
                        {
                            Log.debug(errorMessage);
                        }
                        else
                        {
                            Log.debug(errorMessage, cause);
                        }
                        raise = false;
                    }
                    else
                    {
                        if (cause == null)
                        {
                            Log.warn(errorMessage);
                        }
                        else
                        {
                            Log.warn(errorMessage, cause);
                        }
                    }
                }
                else
                {
                    // Level 2 is fatal: it is passed to onError without being logged here; any
                    // other level is only logged at debug.
                    if (intAlertLevel == 2)
                    {
                        raise = true;
                    }
                    else
                    {
                        if (cause == null)
                        {
                            Log.debug(errorMessage);
                        }
                        else
                        {
                            Log.debug(errorMessage, cause);
                        }
                    }
                }
                if (raise)
                {
                    IAction1 onError = this.onError;
                    if (onError != null)
                    {
                        onError.invoke((java.lang.Exception)new java.lang.Exception(errorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors notifyAlertRaised for alerts sent by the client, without a message or cause to
        /// report.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void notifyAlertReceived(byte alertLevel, byte alertDescription)
        {
            int intAlertLevel = alertLevel;
            int intAlertDescription = alertDescription;
            if (!closed)
            {
                bool raise = false;
                string errorMessage = java.lang.String.format(java.util.Locale.getDefault(), "DTLS server received alert. (Level: %s, Description: %s)", new object[] { java.lang.String.valueOf(intAlertLevel), java.lang.String.valueOf(intAlertDescription) });
                if (intAlertLevel == 1)
                {
                    // A warning close_notify means the client shut down; it is logged at debug and
                    // not sent to onError.
                    if (intAlertDescription == 0)
                    {
                        errorMessage = "Remote DTLS client closed connection.";
                        Log.debug(errorMessage);
                        raise = false;
                    }
                    else
                    {
                        Log.warn(errorMessage);
                    }
                }
                else
                {
                    if (intAlertLevel == 2)
                    {
                        // Only fatal received alerts reach onError.
                        raise = true;
                    }
                    else
                    {
                        Log.debug(errorMessage);
                    }
                }
                if (raise)
                {
                    IAction1 onError = this.onError;
                    if (onError != null)
                    {
                        onError.invoke((java.lang.Exception)new java.lang.Exception(errorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Converts the preferred suites one by one, keeping their order, so the first entry stays
        /// the server's first preference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override int[] getCipherSuites()
        {
            int count = getPreferredCipherSuites().Length;
            int[] cipherSuites = new int[count];
            for (int i = 0; i < count; ++i)
            {
                cipherSuites[i] = DtlsUtility.convertCipherSuite(getPreferredCipherSuites()[i]);
            }
            return cipherSuites;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override org.bouncycastle.crypto.@tls.CertificateRequest getCertificateRequest()
        {
            // Asks the client for a certificate, listing the rsa_sign and ecdsa_sign certificate
            // types from the TLS standard.
            short[] types = new short[] { (short)1, (short)64 };
            java.util.Vector sigAlgs = null;
            // The signature_algorithms list is only allowed from (D)TLS 1.2 on, so for DTLS 1.0 it
            // stays null.
            if (org.bouncycastle.crypto.@tls.TlsUtils.isSignatureAlgorithmsExtensionAllowed(this.serverVersion))
            {
                sigAlgs = org.bouncycastle.crypto.@tls.TlsUtils.getDefaultSupportedSignatureAlgorithms();
            }
            // No certificate authorities are named, so the client may send any certificate; trust
            // comes from the fingerprint check instead.
            java.util.Vector certificateAuthorities = null;
            return new org.bouncycastle.crypto.@tls.CertificateRequest(types, sigAlgs, certificateAuthorities);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] { "java.io.IOException" })]
        public override void notifyClientCertificate(org.bouncycastle.crypto.@tls.Certificate clientCertificate)
        {
            // A missing or empty client certificate ends the handshake with the bad_certificate
            // alert.
            if (clientCertificate == null)
            {
                throw new org.bouncycastle.crypto.@tls.TlsFatalAlert((short)42);
            }
            org.bouncycastle.asn1.x509.Certificate[] entries = clientCertificate.getCertificateList();
            if (entries == null || entries.Length == 0)
            {
                throw new org.bouncycastle.crypto.@tls.TlsFatalAlert((short)42);
            }
            // Only the first certificate in the chain is checked; its DER encoding is hashed.
            org.bouncycastle.asn1.x509.Certificate clientCertData = entries[0];
            string computedFingerprint = null;
            // The algorithm name is matched case-insensitively against fixed spellings; any name
            // outside the SHA-256 and SHA-1 sets ends the handshake with the access_denied alert.
            if (remoteFingerprintAlgorithm.ToLower() == "sha2" || remoteFingerprintAlgorithm.ToLower() == "sha256" || remoteFingerprintAlgorithm.ToLower() == "sha-256")
            {
                computedFingerprint = HashContextBase.compute(HashType.Sha256, DataBuffer.wrap(clientCertData.getEncoded())).toHexString();
            }
            else
            {
                if (remoteFingerprintAlgorithm.ToLower() == "sha" || remoteFingerprintAlgorithm.ToLower() == "sha1" || remoteFingerprintAlgorithm.ToLower() == "sha-1")
                {
                    computedFingerprint = HashContextBase.compute(HashType.Sha1, DataBuffer.wrap(clientCertData.getEncoded())).toHexString();
                }
                else
                {
                    throw new org.bouncycastle.crypto.@tls.TlsFatalAlert((short)49);
                }
            }
            // Both sides are lowercased and colons are stripped from the expected value only.
            // Example: expected "AB:01:FF" becomes "ab01ff", which must equal the lowercased hex
            // string of the computed hash.
            string normalizedComputedFingerprint = computedFingerprint.ToLower();
            string expectedFingerprint = remoteFingerprint;
            string replacee = ":";
            string replacement = "";
            string normalizedExpectedFingerprint = expectedFingerprint.Replace(replacee, replacement);
            if (normalizedComputedFingerprint != normalizedExpectedFingerprint.ToLower())
            {
                // A mismatch ends the handshake with access_denied instead of accepting an unknown
                // peer.
                throw new org.bouncycastle.crypto.@tls.TlsFatalAlert((short)49);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] { "java.io.IOException" })]
        public override void processClientExtensions(java.util.Hashtable clientExtensions)
        {
            // The base class handles the standard extensions first; SRTP is only considered when
            // this server was given protection profiles.
            base.processClientExtensions(clientExtensions);
            if (clientExtensions != null && supportedSrtpProtectionProfiles != null)
            {
                org.bouncycastle.crypto.@tls.UseSRTPData useSrtp = org.bouncycastle.crypto.@tls.TlsSRTPUtils.getUseSRTPExtension(clientExtensions);
                // A use_srtp extension with an empty or missing profile list is ignored, leaving
                // the selection at -1.
                if (useSrtp != null && useSrtp.getProtectionProfiles() != null && useSrtp.getProtectionProfiles().Length > 0)
                {
                    clientSrtpProtectionProfiles = useSrtp.getProtectionProfiles();
                    // Failing to agree on a profile is reported through onError, but the handshake
                    // is not aborted; the server simply leaves use_srtp out of its reply.
                    if (!selectSrtpProtectionProfile())
                    {
                        IAction1 onError = this.onError;
                        if (onError != null)
                        {
                            onError.invoke((java.lang.Exception)new java.lang.Exception("DTLS server could not select an SRTP protection profile."));
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] { "java.io.IOException" })]
        public override java.util.Hashtable getServerExtensions()
        {
            // Starts from the base extensions, creating the table if it was null, so the SRTP
            // extension can always be added.
            java.util.Hashtable serverExtensions = org.bouncycastle.crypto.@tls.TlsExtensionsUtils.ensureExtensionsInitialised(base.getServerExtensions());
            if (selectedSrtpProtectionProfile >= 0 && supportedSrtpProtectionProfiles != null)
            {
                // Replies with exactly the one selected profile and no MKI bytes.
                org.bouncycastle.crypto.@tls.TlsSRTPUtils.addUseSRTPExtension(serverExtensions, new org.bouncycastle.crypto.@tls.UseSRTPData(new int[] { selectedSrtpProtectionProfile }, new byte[] {  }));
            }
            return serverExtensions;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override org.bouncycastle.crypto.@tls.ProtocolVersion getMaximumVersion()
        {
            // Only Dtls10 caps the version at DTLS 1.0; every other setting allows up to DTLS 1.2.
            if (maxVersion == DtlsProtocolVersion.Dtls10)
            {
                return org.bouncycastle.crypto.@tls.ProtocolVersion.DTLSv10;
            }
            return org.bouncycastle.crypto.@tls.ProtocolVersion.DTLSv12;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override org.bouncycastle.crypto.@tls.ProtocolVersion getMinimumVersion()
        {
            // Only Dtls12 raises the floor to DTLS 1.2; every other setting accepts DTLS 1.0.
            if (minVersion == DtlsProtocolVersion.Dtls12)
            {
                return org.bouncycastle.crypto.@tls.ProtocolVersion.DTLSv12;
            }
            return org.bouncycastle.crypto.@tls.ProtocolVersion.DTLSv10;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] { "java.io.IOException" })]
        protected internal override org.bouncycastle.crypto.@tls.TlsSignerCredentials getECDSASignerCredentials()
        {
            // Returns null when the certificate holds no ECDSA key, or when the client sent
            // signature algorithms and none of them uses ECDSA.
            org.bouncycastle.crypto.@params.AsymmetricKeyParameter key = DtlsUtility.getEcdsaPrivateKey(getCertificate());
            if (key != null)
            {
                // A null list means the client sent no signature_algorithms extension, so the
                // credentials are built without a chosen signature-and-hash pair.
                if (supportedSignatureAlgorithms == null)
                {
                    return new org.bouncycastle.crypto.@tls.DefaultTlsSignerCredentials(context, DtlsUtility.getCertificate(getCertificate()), key);
                }
                else
                {
                    org.bouncycastle.crypto.@tls.SignatureAndHashAlgorithm sigAndHashAlgorithm = DtlsUtility.getSignatureAndHashAlgorithm(supportedSignatureAlgorithms, org.bouncycastle.crypto.@tls.SignatureAlgorithm.ecdsa);
                    if (sigAndHashAlgorithm != null)
                    {
                        return new org.bouncycastle.crypto.@tls.DefaultTlsSignerCredentials(context, DtlsUtility.getCertificate(getCertificate()), key, sigAndHashAlgorithm);
                    }
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override org.bouncycastle.crypto.@tls.TlsSignerCredentials getRSASignerCredentials()
        {
            // Same selection as the ECDSA case, but for an RSA key and the RSA signature
            // algorithm.
            org.bouncycastle.crypto.@params.AsymmetricKeyParameter key = DtlsUtility.getRsaPrivateKey(getCertificate());
            if (key != null)
            {
                if (supportedSignatureAlgorithms == null)
                {
                    return new org.bouncycastle.crypto.@tls.DefaultTlsSignerCredentials(context, DtlsUtility.getCertificate(getCertificate()), key);
                }
                else
                {
                    org.bouncycastle.crypto.@tls.SignatureAndHashAlgorithm sigAndHashAlgorithm = DtlsUtility.getSignatureAndHashAlgorithm(supportedSignatureAlgorithms, org.bouncycastle.crypto.@tls.SignatureAlgorithm.rsa);
                    if (sigAndHashAlgorithm != null)
                    {
                        return new org.bouncycastle.crypto.@tls.DefaultTlsSignerCredentials(context, DtlsUtility.getCertificate(getCertificate()), key, sigAndHashAlgorithm);
                    }
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override org.bouncycastle.crypto.@tls.TlsEncryptionCredentials getRSAEncryptionCredentials()
        {
            // Credentials for RSA key exchange, where the client encrypts the premaster secret to
            // the server's RSA key; null when there is no RSA key.
            org.bouncycastle.crypto.@params.AsymmetricKeyParameter key = DtlsUtility.getRsaPrivateKey(getCertificate());
            if (key != null)
            {
                return new org.bouncycastle.crypto.@tls.DefaultTlsEncryptionCredentials(context, DtlsUtility.getCertificate(getCertificate()), key);
            }
            return null;
        }

        /// <summary>
        /// Receives every datagram the DTLS transport wants to send, batching handshake records
        /// into flights before the connection exists and passing later packets straight through.
        /// </summary>
        internal class DtlsServer_InnerClass : IAction1
        {
            internal IAction1 sendCallback;
            internal DtlsServer server;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(byte[] packet)
            {
                // After close, outgoing packets are dropped.
                if (!server.getClosed())
                {
                    if (DtlsServer._c_connection(server) == null)
                    {
                        Log.debug(java.lang.String.format(java.util.Locale.getDefault(), "Sending DTLS packet (%d bytes).", new object[] {java.lang.Integer.valueOf(packet.Length)}));
                        // Handshake-phase packets are split into records and queued; if parsing
                        // yields null nothing is queued, but an earlier partial flight may still
                        // be flushed.
                        DtlsMessage[] messages = DtlsMessage.parseMultiple(DataBuffer.wrap(packet));
                        if (messages != null)
                        {
                            foreach (DtlsMessage message in messages)
                            {
                                DtlsServer._c_handshakeFlight(server).add(message);
                            }
                        }
                        if (DtlsServer._c_handshakeFlight(server).size() >= 1)
                        {
                            DtlsMessage lastHandshakeMessageInFlight = (DtlsMessage)DtlsServer._c_handshakeFlight(server).get(DtlsServer._c_handshakeFlight(server).size() - 1);
                            // A flight is complete when its last record is a ServerHelloDone,
                            // HelloRequest or HelloVerifyRequest handshake message, or when a
                            // handshake message follows a ChangeCipherSpec record (the Finished
                            // message that ends the flight). Example: ServerHello, Certificate,
                            // ServerKeyExchange, CertificateRequest and ServerHelloDone go out
                            // together as one buffer.
                            if ((((lastHandshakeMessageInFlight.getContentType() == DtlsContentType.getHandshake()) && ((lastHandshakeMessageInFlight.getHandshakeType() == DtlsHandshakeType.getServerHelloDone()) || (lastHandshakeMessageInFlight.getHandshakeType() == DtlsHandshakeType.getHelloRequest()) || (lastHandshakeMessageInFlight.getHandshakeType() == DtlsHandshakeType.getHelloVerifyRequest()))) || ((DtlsServer._c_handshakeFlight(server).size() >= 2) && (((DtlsMessage)DtlsServer._c_handshakeFlight(server).get(DtlsServer._c_handshakeFlight(server).size() - 2)).getContentType() == DtlsContentType.getChangeCipherSpec()) && (lastHandshakeMessageInFlight.getContentType() == DtlsContentType.getHandshake()))))
                            {
                                DtlsServer._c_sendHandshakeFlight(server, this.sendCallback);
                            }
                        }
                    }
                    else
                    {
                        // Once the connection exists, each packet is sent as soon as the transport
                        // produces it.
                        this.sendCallback.invoke(DataBuffer.wrap(packet));
                    }
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal DtlsServer_InnerClass(DtlsServer ptr_, IAction1 p0)
            {
                this.server = ptr_;
                this.sendCallback = p0;
            }

            /// <summary>
            /// Untyped entry point; the argument must be a byte array, or the cast throws.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                invoke((byte[])obj);
            }
        }
    }
}
