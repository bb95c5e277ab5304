/*
 * Wraps an inner transport in a DTLS session. start resolves the local and remote roles, hooks
 * processReceive onto the inner transport, and runs doDtls on a separate thread, which builds
 * either a DtlsServer or a DtlsClient and opens it. Inbound packets pass from the inner transport
 * through processReceive into that engine. Decrypted payloads come back through
 * processDataDecrypted to this transport's receive handlers, and encrypted engine output leaves
 * through sendEncryptedData to the inner transport. Data sent before the handshake ends waits in a
 * queue that processDtlsFinished flushes on Connected, and setState guards every state change with
 * the shared lock and tears everything down on Closed or Failed.
 */
using System;
using valmebex.mitavik;
using java.util;
using Base64 = valmebex.mitavik.Base64;

namespace valmebex.mitavik
{
    internal partial class DtlsTransport : Transport
    {
        /// <summary>
        /// Certificates offered by this end. Only the first one, through get_LocalCertificate, goes
        /// to the engine and picks the cipher filter. Every certificate gets a fingerprint when
        /// getLocalParameters builds default parameters.
        /// </summary>
        private DtlsCertificate[] __localCertificates;
        /// <summary>
        /// Suites from the constructor. The client engine receives them unchanged, while the server
        /// engine receives only those left by filterCipherSuites.
        /// </summary>
        private DtlsCipherSuite[] __cipherSuites;
        /// <summary>
        /// Single version handed to a DtlsClient; the two server versions below give a DtlsServer
        /// its minimum and maximum.
        /// </summary>
        private DtlsProtocolVersion __clientVersion;
        /// <summary>
        /// Used only to label the debug log lines written by setState.
        /// </summary>
        private string __connectionId;
        /// <summary>
        /// doDtls sets at most one of __dtlsClient and __dtlsServer, according to the resolved
        /// role. Most methods test __dtlsServer first, so its presence is what marks this end as
        /// the server.
        /// </summary>
        private DtlsClient __dtlsClient;
        /// <summary>
        /// Thread running doDtls; start creates a new one each time it succeeds.
        /// </summary>
        private ManagedThread __dtlsHandshakeThread;
        private DtlsServer __dtlsServer;
        /// <summary>
        /// Filled once by the static constructor and read only by isCompatible.
        /// </summary>
        private static DtlsCipherSuite[] __ecdsaCipherSuites;
        /// <summary>
        /// Stays null until an engine's open returns without error; until then the key and salt
        /// getters all return null.
        /// </summary>
        private DataBuffer __keyingMaterial;
        /// <summary>
        /// Stopwatch timestamp of the last accepted state change. It is used to time the step from
        /// Connecting to Connected in debug logs.
        /// </summary>
        private long __lastStateChangeSystemTimestamp;
        private DtlsParameters __localParameters;
        /// <summary>
        /// Lock object supplied by the caller, so other objects may share it. start, stop, send's
        /// queueing branch, setState, processDtlsFinished, processRemoteCertificate and the error
        /// paths all take it.
        /// </summary>
        private object __lock;
        /// <summary>
        /// Registered receive handlers. _onReceive holds a dispatcher from the first add until a
        /// removal leaves this list empty.
        /// </summary>
        private List __onReceive = new java.util.ArrayList();
        private List __onStateChange = new java.util.ArrayList();
        /// <summary>
        /// Appended to by processRemoteCertificate in arrival order; getRemoteCertificate reads the
        /// earliest entry.
        /// </summary>
        private ArrayList __remoteCertificates = new java.util.ArrayList();
        private DtlsParameters __remoteParameters;
        private static DtlsCipherSuite[] __rsaCipherSuites;
        /// <summary>
        /// Keeps the int default of zero until a handshake completes and the engine reports its
        /// choice.
        /// </summary>
        private int __selectedSrtpProtectionProfile;
        /// <summary>
        /// Holds application buffers sent while New or Connecting. processDtlsFinished flushes them
        /// in order, and setState drops them on Closed or Failed.
        /// </summary>
        private ArrayList __sendQueue = new java.util.ArrayList();
        private DtlsProtocolVersion __serverMaxVersion;
        private DtlsProtocolVersion __serverMinVersion;
        /// <summary>
        /// Read without the lock by getState. The constructor sets New directly; every later write
        /// goes through setState.
        /// </summary>
        private DtlsTransportState __state;
        private bool _closingShouldNotTriggerGlobalNonGracefulShutdown;
        /// <summary>
        /// When null, doDtls gives the engine a null profile list; otherwise each mode maps to one
        /// profile in the same order.
        /// </summary>
        private EncryptionMode[] _encryptionModes;
        private Error _error;
        private string _id;
        private Transport _innerTransport;
        /// <summary>
        /// Raw ChangeCipherSpec record most recently sent by the server engine; the handshake
        /// record that follows it is appended to this buffer.
        /// </summary>
        private DataBuffer _lastDtlsChangeCipherSpec;
        /// <summary>
        /// Server-side ChangeCipherSpec plus Finished flight, sent again by processReceive whenever
        /// a ChangeCipherSpec record arrives from the peer.
        /// </summary>
        private DataBuffer _lastDtlsFinishedFlight;
        /// <summary>
        /// Set after an outgoing ChangeCipherSpec, so sendEncryptedData treats the next record as
        /// the Finished message, even when it arrives in a later call.
        /// </summary>
        private bool _nextMessageDtlsFinished;
        /// <summary>
        /// Dispatcher fanning out to __onReceive. It is null while no handler is registered, so
        /// raiseReceive then does nothing.
        /// </summary>
        private IAction1 _onReceive;
        private IAction1 _onStateChange;
        
        /// <summary>
        /// start and doDtls both read these parameters, and start may overwrite their role when it
        /// is Auto.
        /// </summary>
        internal virtual void setLocalParameters(DtlsParameters value)
        {
            __localParameters = value;
        }
        
        public virtual void setClosingShouldNotTriggerGlobalNonGracefulShutdown(bool value)
        {
            _closingShouldNotTriggerGlobalNonGracefulShutdown = value;
        }
        
        /// <summary>
        /// Returns false when the transport is already in Closed or Failed, so a repeated stop
        /// changes nothing. From New, Connecting or Connected it moves to Closed, and setState then
        /// closes the engine and unhooks the inner transport.
        /// </summary>
        public virtual bool stop()
        {
            bool result = default(bool);
            lock (__lock)
            {
                if (Global.equals(getState(), DtlsTransportState.Closed) || Global.equals(getState(), DtlsTransportState.Failed))
                {
                    result = false;
                    return result;
                }
                setState(DtlsTransportState.Closed);
                result = true;
                return result;
            }
        }
        
        public virtual string getId()
        {
            return _id;
        }
        
        internal virtual void setEncryptionModes(EncryptionMode[] value)
        {
            _encryptionModes = value;
        }
        
        /// <summary>
        /// A null inner transport or null certificates are only logged as errors, and construction
        /// carries on. The state starts at New without going through setState, so no handler fires
        /// and no timestamp is taken.
        /// </summary>
        public DtlsTransport(object lockObject, string connectionId, Transport innerTransport, DtlsCertificate[] localCertificates, DtlsCipherSuite[] cipherSuites, DtlsProtocolVersion serverMinVersion, DtlsProtocolVersion serverMaxVersion, DtlsProtocolVersion clientVersion)
        {
            __lock = lockObject;
            __connectionId = connectionId;
            // The id is a new GUID string with its dashes removed; setState uses it to label log
            // lines.
            setId(Guid.newGuid().toString().Replace("-", ""));
            if ((innerTransport) == (null))
            {
                Log.error("Dtls transport: Null inner transport argument.");
            }
            if ((localCertificates) == (null))
            {
                Log.error("Dtls transport: Null local certificates argument.");
            }
            __state = DtlsTransportState.New;
            setInnerTransport(innerTransport);
            __localCertificates = localCertificates;
            __clientVersion = clientVersion;
            __serverMinVersion = serverMinVersion;
            __serverMaxVersion = serverMaxVersion;
            __cipherSuites = cipherSuites;
        }
        
        /// <summary>
        /// An IActionDelegate1 is swapped for the registered handler with the same id, so a newly
        /// built delegate can remove one added earlier. Other values are removed by list equality.
        /// Once the list is empty the dispatcher is dropped, and setState then skips notification.
        /// </summary>
        public virtual void removeOnStateChange(IAction1 value)
        {
            if (value is IActionDelegate1)
            {
                IAction1 action = Global.findIActionDelegate1WithId(__onStateChange, ((IActionDelegate1)(value)).getId());
                if (action != null)
                {
                    value = action;
                }
            }
            __onStateChange.remove(value);
            if (__onStateChange.size() == 0)
            {
                _onStateChange = null;
            }
        }
        
        /// <summary>
        /// A null value is ignored, and a handler added twice is stored twice. The dispatcher is
        /// created on the first add and shared by all handlers.
        /// </summary>
        public virtual void addOnStateChange(IAction1 value)
        {
            if (value != null)
            {
                if (_onStateChange == null)
                {
                    _onStateChange = new OnStateChangeDispatcher(this);
                }
                __onStateChange.add(value);
            }
        }
        
        public virtual bool start(DtlsParameters remoteParameters)
        {
            bool result = default(bool);
            lock (__lock)
            {
                // Only New may start. Closed and Failed are terminal, so a call in any other
                // state returns false and changes nothing.
                if (!Global.equals(__state, DtlsTransportState.New))
                {
                    result = false;
                    return result;
                }
                if ((getLocalParameters()) == (null))
                {
                    java.lang.Exception exception = new java.lang.Exception("Cannot start Dtls Transport: local Dtls parameters are not set.");
                    throw new java.lang.RuntimeException(exception);
                }
                // The state becomes Connecting before the role checks. The remote parameters are
                // stored so that doDtls can read the remote fingerprint from them.
                setState(DtlsTransportState.Connecting);
                __remoteParameters = remoteParameters;
                // A local role of Auto is resolved against the remote role and written back into
                // the local parameters: remote Server gives local Client, remote Client gives local Server,
                // and remote Auto is rejected. Any other remote role leaves the local role at Auto,
                // which doDtls then rejects.
                if (Global.equals(getLocalParameters().getRole(), DtlsRole.Auto))
                {
                    if (Global.equals(__remoteParameters.getRole(), DtlsRole.Server))
                    {
                        getLocalParameters().setRole(DtlsRole.Client);
                    }
                    else
                    {
                        if (Global.equals(__remoteParameters.getRole(), DtlsRole.Client))
                        {
                            getLocalParameters().setRole(DtlsRole.Server);
                        }
                        else
                        {
                            if (Global.equals(__remoteParameters.getRole(), DtlsRole.Auto))
                            {
                                java.lang.Exception exception1 = new java.lang.Exception(StringExtensions.format("Remote and Local clients assigned incompatible DTLS roles. Local is '{0}', Remote is '{1}'.", getLocalParameters().getRole().toString(), remoteParameters.getRole().toString()));
                                throw new java.lang.RuntimeException(exception1);
                            }
                        }
                    }
                }
                else
                {
                    // Fixed local roles clash only when both ends hold the same one, Server with Server
                    // or Client with Client.
                    if ((Global.equals(getLocalParameters().getRole(), DtlsRole.Server) && Global.equals(remoteParameters.getRole(), DtlsRole.Server)) || (Global.equals(getLocalParameters().getRole(), DtlsRole.Client) && Global.equals(remoteParameters.getRole(), DtlsRole.Client)))
                    {
                        java.lang.Exception exception2 = new java.lang.Exception(StringExtensions.format("Remote and Local clients assigned incompatible DTLS roles. Local is '{0}', Remote is '{1}'.", getLocalParameters().getRole().toString(), remoteParameters.getRole().toString()));
                        throw new java.lang.RuntimeException(exception2);
                    }
                }
                // The add delegate and both remove delegates share the id
                // "fm.mitavik.DtlsTransport.processReceive", and removal matches IActionDelegate1
                // by id. Removing first therefore keeps a restarted transport from holding two
                // receive handlers. Renaming any of these ids breaks that removal.
                getInnerTransport().removeOnReceive(new StartReceiveRemoveDelegate(this));
                getInnerTransport().addOnReceive(new StartReceiveAddDelegate(this));
                // doDtls runs on its own thread, so start returns true before the handshake
                // finishes. Callers learn the outcome from state-change handlers or getState.
                __dtlsHandshakeThread = new ManagedThread(new DoDtlsDelegate(this));
                __dtlsHandshakeThread.start();
                result = true;
                return result;
            }
        }
        
        public virtual DtlsTransportState getState()
        {
            return __state;
        }
        
        /// <summary>
        /// <para>Gets the integer value of the selected SRTP profile (as assigned by IANA): <a
        /// href="http://www.iana.org/assignments/srtp-protection/srtp-protection.xhtml">http://www.iana.org/assignments/srtp-protection/srtp-protection.xhtml</a>.</para>
        /// </summary>
        public virtual int getSelectedSrtpProtectionProfile()
        {
            return __selectedSrtpProtectionProfile;
        }
        
        /// <summary>
        /// The keying material holds two 16-byte keys followed by two 14-byte salts, 60 bytes in
        /// all. A server takes its local key from offset 16 and a client from offset 0. For
        /// example, as server the local key is bytes 16 to 31 and the remote key is bytes 0 to 15.
        /// </summary>
        public virtual DataBuffer getLocalKey()
        {
            if ((__keyingMaterial) == (null))
            {
                return null;
            }
            if ((__dtlsServer) != (null))
            {
                return __keyingMaterial.subset(16, 16);
            }
            return __keyingMaterial.subset(0, 16);
        }
        
        /// <summary>
        /// Mirror of getLocalKey: the peer's key is the 16-byte half this end did not take.
        /// </summary>
        public virtual DataBuffer getRemoteKey()
        {
            if ((__keyingMaterial) == (null))
            {
                return null;
            }
            if ((__dtlsServer) != (null))
            {
                return __keyingMaterial.subset(0, 16);
            }
            return __keyingMaterial.subset(16, 16);
        }
        
        /// <summary>
        /// Salts begin after the 32 key bytes, at offset 32 for the client side and 46 for the
        /// server side, each 14 bytes long. So a server's local salt spans bytes 46 to 59, and a
        /// client's spans bytes 32 to 45.
        /// </summary>
        public virtual DataBuffer getLocalSalt()
        {
            if ((__keyingMaterial) == (null))
            {
                return null;
            }
            if ((__dtlsServer) != (null))
            {
                return __keyingMaterial.subset(46, 14);
            }
            return __keyingMaterial.subset(32, 14);
        }
        
        /// <summary>
        /// Mirror of getLocalSalt, returning the other 14-byte salt.
        /// </summary>
        public virtual DataBuffer getRemoteSalt()
        {
            if ((__keyingMaterial) == (null))
            {
                return null;
            }
            if ((__dtlsServer) != (null))
            {
                return __keyingMaterial.subset(32, 14);
            }
            return __keyingMaterial.subset(46, 14);
        }
        
        public virtual bool getClosingShouldNotTriggerGlobalNonGracefulShutdown()
        {
            return _closingShouldNotTriggerGlobalNonGracefulShutdown;
        }
        
        public virtual Error getError()
        {
            return _error;
        }
        
        /// <summary>
        /// With the reference cleared, sendEncryptedData no longer forwards output, and a later
        /// Closed or Failed skips removing the receive hook.
        /// </summary>
        public virtual void disableInnerTransport()
        {
            setInnerTransport(null);
        }
        
        /// <summary>
        /// Each side's entry is written only when its certificate, parameters and fingerprint are
        /// all present; otherwise stats keeps what it had. The fingerprint comes from the
        /// parameters rather than from the certificate. After a terminal state the remote
        /// parameters are null, so no remote entry is written.
        /// </summary>
        public virtual void updateStats(TransportStats stats)
        {
            DtlsCertificate localCertificate = get_LocalCertificate();
            if (localCertificate != null)
            {
                DtlsParameters localParameters = getLocalParameters();
                if (localParameters != null)
                {
                    DtlsFingerprint fingerprint = localParameters.getFingerprint();
                    if (fingerprint != null)
                    {
                        CertificateStats localCertificateStats = new CertificateStats();
                        localCertificateStats.setId(localCertificate.getId());
                        localCertificateStats.setTimestamp(DateExtensions.getUtcNow());
                        localCertificateStats.setFingerprint(fingerprint.getValue());
                        localCertificateStats.setFingerprintAlgorithm(fingerprint.getAlgorithm());
                        localCertificateStats.setCertificateBase64(Base64.encode(localCertificate.getBytes()));
                        stats.setLocalCertificate(localCertificateStats);
                    }
                }
            }
            DtlsCertificate remoteCertificate = getRemoteCertificate();
            if (remoteCertificate != null)
            {
                DtlsParameters remoteParameters = getRemoteParameters();
                if (remoteParameters != null)
                {
                    DtlsFingerprint fingerprint = remoteParameters.getFingerprint();
                    if (fingerprint != null)
                    {
                        CertificateStats remoteCertificateStats = new CertificateStats();
                        remoteCertificateStats.setId(remoteCertificate.getId());
                        remoteCertificateStats.setTimestamp(DateExtensions.getUtcNow());
                        remoteCertificateStats.setFingerprint(fingerprint.getValue());
                        remoteCertificateStats.setFingerprintAlgorithm(fingerprint.getAlgorithm());
                        remoteCertificateStats.setCertificateBase64(Base64.encode(remoteCertificate.getBytes()));
                        stats.setRemoteCertificate(remoteCertificateStats);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gives OnReceiveDispatcher access to the private handler list.
        /// </summary>
        internal static List getOnReceiveHandlers(DtlsTransport transport)
        {
            return transport.__onReceive;
        }
        
        /// <summary>
        /// Runs on the handshake thread started by start. The local role, already resolved there,
        /// picks the engine: Server builds a DtlsServer and Client builds a DtlsClient. Keys, salts and
        /// the selected profile are read only after open returns without error. Any exception ends
        /// in Failed with error code DtlsKeyExchangeFailed.
        /// </summary>
        private void doDtls(ManagedThread thread)
        {
            try
            {
                // Profiles keep the order of the encryption modes. With no modes set, the engine
                // receives null instead of an array.
                int[] srtpProtectionProfiles = null;
                EncryptionMode[] encryptionModes = getEncryptionModes();
                if (encryptionModes != null)
                {
                    srtpProtectionProfiles = new int[encryptionModes.Length];
                    for (int n = 0; n < encryptionModes.Length; n++)
                    {
                        srtpProtectionProfiles[n] = getSrtpProtectionProfile(encryptionModes[n]);
                    }
                }
                if (Global.equals(getLocalParameters().getRole(), DtlsRole.Server))
                {
                    // The server receives the suites filtered to the local certificate's key type,
                    // both version bounds, and the remote fingerprint from the parameters stored
                    // by start.
                    DtlsServer dtlsServer = new DtlsServer(get_LocalCertificate(), filterCipherSuites(__cipherSuites), __serverMinVersion, __serverMaxVersion, getRemoteParameters().getFingerprint(), srtpProtectionProfiles, null);
                    dtlsServer.setOnError(new ServerErrorDelegate(this));
                    __dtlsServer = dtlsServer;
                }
                else
                {
                    if (Global.equals(getLocalParameters().getRole(), DtlsRole.Client))
                    {
                        // The client offers the full suite list without filtering, along with its
                        // single version.
                        DtlsClient dtlsClient = new DtlsClient(get_LocalCertificate(), __cipherSuites, __clientVersion, getRemoteParameters().getFingerprint(), srtpProtectionProfiles, null);
                        dtlsClient.setOnError(new ClientErrorDelegate(this));
                        __dtlsClient = dtlsClient;
                    }
                    else
                    {
                        java.lang.Exception exception = new java.lang.Exception("DTLS role has not been set prior to DTLS handshake.");
                        throw new java.lang.RuntimeException(exception);
                    }
                }
                Log.debug("Starting DTLS key exchange.");
                Error err = null;
                if (__dtlsServer != null)
                {
                    Log.debug("Accepting DTLS client connection.");
                    // Both hooks are installed before open. Decrypted payloads go to
                    // processDataDecrypted, and encrypted output goes to sendEncryptedData.
                    __dtlsServer.setOnDataDecrypted(new ServerDataDecryptedDelegate(this));
                    err = __dtlsServer.open(new ServerSendEncryptedDelegate(this));
                    // A non-null error from open is stored, the state goes to Failed under the
                    // lock, and the thread ends without reading any keying material.
                    if (err != null)
                    {
                        lock (__lock)
                        {
                            setError(err);
                            setState(DtlsTransportState.Failed);
                        }
                        return;
                    }
                    Log.debug("Accepted DTLS client connection.");
                    // Keying material and the chosen profile are taken from the engine here; after
                    // that, processDtlsFinished moves the state to Connected.
                    __keyingMaterial = DataBuffer.wrap(__dtlsServer.getKeyingMaterial());
                    __selectedSrtpProtectionProfile = __dtlsServer.getSelectedSrtpProtectionProfile();
                }
                else
                {
                    if (__dtlsClient != null)
                    {
                        Log.debug("Connecting to DTLS server.");
                        __dtlsClient.setOnDataDecrypted(new ClientDataDecryptedDelegate(this));
                        err = __dtlsClient.open(new ClientSendEncryptedDelegate(this));
                        if (err != null)
                        {
                            lock (__lock)
                            {
                                setError(err);
                                setState(DtlsTransportState.Failed);
                            }
                            return;
                        }
                        Log.debug("Connected to DTLS server.");
                        __keyingMaterial = DataBuffer.wrap(__dtlsClient.getKeyingMaterial());
                        __selectedSrtpProtectionProfile = __dtlsClient.getSelectedSrtpProtectionProfile();
                    }
                }
                // Reached only after the engine that was built has opened without error.
                if (err == null)
                {
                    Log.debug("Completed DTLS key exchange.");
                    processDtlsFinished();
                }
            }
            catch (java.lang.Exception ex)
            {
                // If the transport is already Closed or Failed, setState ignores this change, but
                // the error is still stored and visible through getError.
                lock (__lock)
                {
                    setError(new Error(ErrorCode.DtlsKeyExchangeFailed, ex));
                    setState(DtlsTransportState.Failed);
                }
            }
        }
        
        /// <summary>
        /// <para>Processes all inbound network data.</para>
        /// </summary>
        private void processReceive(DataBuffer buffer)
        {
            // On the server side every inbound record is scanned first. Once a Finished flight has
            // been recorded, each ChangeCipherSpec record found causes that flight to be resent
            // straight through the inner transport, once per record. The whole buffer then still
            // goes to the server engine.
            if (__dtlsServer != null)
            {
                DtlsMessage[] messages = DtlsMessage.parseMultiple(buffer);
                DtlsMessage[] tempArray_messages = messages;
                int tempArray_messages_length = tempArray_messages.Length;
                for (int tempArray_messages_index = 0; tempArray_messages_index < tempArray_messages_length; tempArray_messages_index = tempArray_messages_index + 1)
                {
                    DtlsMessage message = tempArray_messages[tempArray_messages_index];
                    DataBuffer lastDtlsFinishedFlight = _lastDtlsFinishedFlight;
                    if ((message.getContentType() == DtlsContentType.getChangeCipherSpec()) && (lastDtlsFinishedFlight != null))
                    {
                        getInnerTransport().send(lastDtlsFinishedFlight);
                    }
                }
                __dtlsServer.receive(buffer);
            }
            else
            {
                // The client side passes buffers straight to its engine without scanning them.
                if (__dtlsClient != null)
                {
                    __dtlsClient.receive(buffer);
                }
                else
                {
                    // Data arriving before doDtls has built an engine is dropped. Only a
                    // DtlsNotReady error is recorded and logged; the state does not change.
                    lock (__lock)
                    {
                        setError(new Error(ErrorCode.DtlsNotReady, new java.lang.Exception("Neither DTLS server nor client have been prepared.")));
                        Log.debug(getError().getDescription());
                    }
                }
            }
        }
        
        private void sendEncryptedData(DataBuffer data)
        {
            // Only server output is tracked. For example, a call carrying ChangeCipherSpec then
            // Handshake stores the first record's raw bytes and sets the flag. The second record,
            // being a handshake record, is appended to those bytes, and the joined buffer becomes
            // _lastDtlsFinishedFlight.
            if (__dtlsServer != null)
            {
                DtlsMessage[] messages = DtlsMessage.parseMultiple(data);
                DtlsMessage[] tempArray_messages = messages;
                int tempArray_messages_length = tempArray_messages.Length;
                for (int tempArray_messages_index = 0; tempArray_messages_index < tempArray_messages_length; tempArray_messages_index = tempArray_messages_index + 1)
                {
                    DtlsMessage message = tempArray_messages[tempArray_messages_index];
                    // The flag is consumed by whichever record comes next; a non-handshake record
                    // clears it without storing a flight.
                    if (_nextMessageDtlsFinished)
                    {
                        DataBuffer messageRaw = message.getContentType() == DtlsContentType.getHandshake() ? message.getRaw() : null;
                        if (messageRaw != null)
                        {
                            _lastDtlsChangeCipherSpec.append(messageRaw);
                            _lastDtlsFinishedFlight = _lastDtlsChangeCipherSpec;
                        }
                        _nextMessageDtlsFinished = false;
                    }
                    // Any record other than ChangeCipherSpec clears the flag, so only the record
                    // directly after a ChangeCipherSpec counts as Finished.
                    DataBuffer messageChangeCipherSpecRaw = message.getContentType() == DtlsContentType.getChangeCipherSpec() ? message.getRaw() : null;
                    if (messageChangeCipherSpecRaw != null)
                    {
                        _nextMessageDtlsFinished = true;
                        // Counts the records in the whole call, so a flight of exactly
                        // ChangeCipherSpec plus Finished logs no warning.
                        if (messages.Length > 2)
                        {
                            Log.warn("Outgoing DTLS flight with a Change Cipher Spec message contains more than two messages.");
                        }
                        _lastDtlsChangeCipherSpec = messageChangeCipherSpecRaw;
                    }
                    else
                    {
                        _nextMessageDtlsFinished = false;
                    }
                }
            }
            // For both roles, output is forwarded only while the transport is not in a terminal
            // state and the inner transport is present and open; otherwise it is discarded.
            if (!Global.equals(getState(), DtlsTransportState.Closed) && !Global.equals(getState(), DtlsTransportState.Failed))
            {
                Transport innerTransport = getInnerTransport();
                if (innerTransport != null && !getInnerTransport().getIsClosed())
                {
                    innerTransport.send(data);
                }
            }
        }
        
        /// <summary>
        /// Decrypted application data from either engine goes to this transport's receive handlers.
        /// </summary>
        private void processDataDecrypted(DataBuffer buffer)
        {
            raiseReceive(buffer);
        }
        
        /// <summary>
        /// Errors reported through the engines' error delegates become DtlsInternalError and move
        /// the state to Failed. This path is separate from doDtls's own failure handling.
        /// </summary>
        private void processCoreDtlsError(java.lang.Exception ex)
        {
            lock (__lock)
            {
                setError(new Error(ErrorCode.DtlsInternalError, ex));
                setState(DtlsTransportState.Failed);
            }
        }
        
        private void setInnerTransport(Transport value)
        {
            _innerTransport = value;
        }
        
        public virtual EncryptionMode[] getEncryptionModes()
        {
            return _encryptionModes;
        }
        
        /// <summary>
        /// Maps each of four known modes to the code of its profile string. The checks are
        /// independent, but a mode can match at most one of them.
        /// </summary>
        private static int getSrtpProtectionProfile(EncryptionMode encryptionMode)
        {
            string protectionProfileString = StringExtensions.empty;
            if (Global.equals(encryptionMode, EncryptionMode.Aes128Strong))
            {
                protectionProfileString = SrtpProtectionProfile.getAes128CmHmacSha180ProtectionProfileString();
            }
            if (Global.equals(encryptionMode, EncryptionMode.Aes128Weak))
            {
                protectionProfileString = SrtpProtectionProfile.getAes128CmHmacSha132ProtectionProfileString();
            }
            if (Global.equals(encryptionMode, EncryptionMode.NullStrong))
            {
                protectionProfileString = SrtpProtectionProfile.getNullHmacSha180ProtectionProfileString();
            }
            if (Global.equals(encryptionMode, EncryptionMode.NullWeak))
            {
                protectionProfileString = SrtpProtectionProfile.getNullHmacSha132ProtectionProfileString();
            }
            return SrtpProtectionProfile.protectionProfileCodeFromString(protectionProfileString);
        }
        
        /// <summary>
        /// <para>Gets the local Transport Layer Security (TLS) parameters.</para>
        /// </summary>
        public virtual DtlsParameters getLocalParameters()
        {
            // When none were set, parameters are built lazily with one SHA-256 fingerprint per
            // local certificate, in certificate order. The role is Auto, which start then resolves
            // against the peer's role.
            if (__localParameters == null)
            {
                DtlsFingerprint[] localFingerprints = new DtlsFingerprint[__localCertificates.Length];
                for (int n = 0; n < __localCertificates.Length; n++)
                {
                    localFingerprints[n] = (DtlsFingerprint)(__localCertificates[n].calculateFingerprint(Fingerprint.getSha256Algorithm()));
                }
                __localParameters = new DtlsParameters(DtlsRole.Auto, localFingerprints);
            }
            return __localParameters;
        }
        
        /// <summary>
        /// The first local certificate, or null when the array is empty; it alone drives engine
        /// construction and cipher filtering.
        /// </summary>
        private DtlsCertificate get_LocalCertificate()
        {
            return (DtlsCertificate)Utility.firstOrDefault(__localCertificates);
        }
        
        /// <summary>
        /// Keeps the suites usable with the local certificate's key, in their original order: Rsa
        /// keys are matched against __rsaCipherSuites and Ecdsa keys against __ecdsaCipherSuites. A
        /// key of any other type yields an empty array.
        /// </summary>
        private DtlsCipherSuite[] filterCipherSuites(DtlsCipherSuite[] cipherSuites)
        {
            // For example, an Ecdsa key with input RsaAes128Sha, EcdheEcdsaAes128Sha,
            // EcdheEcdsaAes128GcmSha256 keeps the last two, in that order. A key has only one type
            // and the two tables share no suite, so each suite is added at most once.
            AsymmetricKey key = get_LocalCertificate().getKey();
            bool isRsa = Global.equals(key.getType(), AsymmetricKeyType.Rsa);
            bool isEcdsa = Global.equals(key.getType(), AsymmetricKeyType.Ecdsa);
            ArrayList filteredCipherSuites = new java.util.ArrayList();
            DtlsCipherSuite[] tempArray_cipherSuites = cipherSuites;
            int tempArray_cipherSuites_length = tempArray_cipherSuites.Length;
            for (int tempArray_cipherSuites_index = 0; tempArray_cipherSuites_index < tempArray_cipherSuites_length; tempArray_cipherSuites_index = tempArray_cipherSuites_index + 1)
            {
                DtlsCipherSuite cipherSuite = tempArray_cipherSuites[tempArray_cipherSuites_index];
                if ((isRsa) && (isCompatible(cipherSuite, AsymmetricKeyType.Rsa)))
                {
                    filteredCipherSuites.add(cipherSuite);
                }
                if ((isEcdsa) && (isCompatible(cipherSuite, AsymmetricKeyType.Ecdsa)))
                {
                    filteredCipherSuites.add(cipherSuite);
                }
            }
            return (DtlsCipherSuite[])((DtlsCipherSuite[])filteredCipherSuites.toArray(new DtlsCipherSuite[0]));
        }
        
        /// <summary>
        /// <para>Gets the remote Transport Layer Security (TLS) parameters.</para>
        /// </summary>
        public virtual DtlsParameters getRemoteParameters()
        {
            return __remoteParameters;
        }
        
        private void setError(Error value)
        {
            _error = value;
        }
        
        /// <summary>
        /// A request for the current state is ignored, as is any request once Closed or Failed is
        /// reached. So terminal states are final, and handlers fire only on real changes.
        /// </summary>
        public virtual void setState(DtlsTransportState value)
        {
            lock (__lock)
            {
                if (!Global.equals(value, __state) && !Global.equals(__state, DtlsTransportState.Closed) && !Global.equals(__state, DtlsTransportState.Failed))
                {
                    if (Log.getIsDebugEnabled())
                    {
                        if (Global.equals(__state, DtlsTransportState.Connecting) && Global.equals(value, DtlsTransportState.Connected))
                        {
                            // The log figure is the ticks elapsed since entering Connecting,
                            // divided by ticks per millisecond. For example, 25,000,000 ticks at
                            // 10,000 per millisecond logs 2500ms.
                            int msTaken = new java.lang.Long((ManagedStopwatch.getTimestamp() - __lastStateChangeSystemTimestamp) / Constants.getTicksPerMillisecond()).intValue();
                            Log.debug(StringExtensions.format("DTLS transport {0} took {1}ms to secure connection {2}.", getId(), IntegerExtensions.toString(new java.lang.Integer(msTaken)), __connectionId));
                        }
                        if (Global.equals(value, DtlsTransportState.Failed) && getError() != null)
                        {
                            Log.debug(StringExtensions.format("Setting DTLS transport {0} state to {1} for connection {2}. ({3})", new object[] { getId(), StringExtensions.toLower(value.toString()), __connectionId, getError().getErrorCode().toString() }), getError().getException());
                        }
                        else
                        {
                            Log.debug(StringExtensions.format("Setting DTLS transport {0} state to {1} for connection {2}.", getId(), StringExtensions.toLower(value.toString()), __connectionId));
                        }
                    }
                    __state = value;
                    __lastStateChangeSystemTimestamp = ManagedStopwatch.getTimestamp();
                    // Terminal teardown: queued sends are dropped, whichever engine exists is
                    // closed, and the receive hook is removed from the inner transport by id. Then
                    // the inner transport and the remote parameters are forgotten.
                    if (Global.equals(value, DtlsTransportState.Failed) || Global.equals(value, DtlsTransportState.Closed))
                    {
                        __sendQueue.clear();
                        if (__dtlsServer != null)
                        {
                            __dtlsServer.close();
                        }
                        else
                        {
                            if (__dtlsClient != null)
                            {
                                __dtlsClient.close();
                            }
                        }
                        if (getInnerTransport() != null)
                        {
                            getInnerTransport().removeOnReceive(new StopReceiveRemoveDelegate(this));
                        }
                        setInnerTransport(null);
                        __remoteParameters = null;
                    }
                    // Handlers run while the lock is still held, and each receives this transport
                    // as its argument.
                    IAction1 hook = _onStateChange;
                    if (hook != null)
                    {
                        hook.invoke(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Runs on the handshake thread after a successful open. Under the lock, the state is set
        /// to Connected and each queued buffer goes through send, which now hands it to the
        /// encryptor. A sender that saw New or Connecting waits on the lock, and on its re-check
        /// finds Connected and encrypts after the flush. If the state is Failed, setState ignores
        /// Connected and send drops each buffer.
        /// </summary>
        private void processDtlsFinished()
        {
            lock (__lock)
            {
                if ((!Global.equals(getState(), DtlsTransportState.Closed)))
                {
                    setState(DtlsTransportState.Connected);
                    java.util.Iterator itr = __sendQueue.iterator();
                    while (itr.hasNext())
                    {
                        DataBuffer data = (DataBuffer)(itr.next());
                        send(data);
                    }
                    __sendQueue.clear();
                }
            }
        }
        
        private void setId(string value)
        {
            _id = value;
        }
        
        /// <summary>
        /// Searches the static table for the given key type in order. Key types other than Rsa and
        /// Ecdsa always give false.
        /// </summary>
        private static bool isCompatible(DtlsCipherSuite cipherSuite, AsymmetricKeyType keyType)
        {
            if (Global.equals(keyType, AsymmetricKeyType.Rsa))
            {
                DtlsCipherSuite[] tempArray___rsaCipherSuites = __rsaCipherSuites;
                int tempArray___rsaCipherSuites_length = tempArray___rsaCipherSuites.Length;
                for (int tempArray___rsaCipherSuites_index = 0; tempArray___rsaCipherSuites_index < tempArray___rsaCipherSuites_length; tempArray___rsaCipherSuites_index = tempArray___rsaCipherSuites_index + 1)
                {
                    DtlsCipherSuite if_cipherSuite = tempArray___rsaCipherSuites[tempArray___rsaCipherSuites_index];
                    if (Global.equals(if_cipherSuite, cipherSuite))
                    {
                        return true;
                    }
                }
            }
            else
            {
                if (Global.equals(keyType, AsymmetricKeyType.Ecdsa))
                {
                    DtlsCipherSuite[] tempArray___ecdsaCipherSuites = __ecdsaCipherSuites;
                    int tempArray___ecdsaCipherSuites_length = tempArray___ecdsaCipherSuites.Length;
                    for (int tempArray___ecdsaCipherSuites_index = 0; tempArray___ecdsaCipherSuites_index < tempArray___ecdsaCipherSuites_length; tempArray___ecdsaCipherSuites_index = tempArray___ecdsaCipherSuites_index + 1)
                    {
                        DtlsCipherSuite if_cipherSuite = tempArray___ecdsaCipherSuites[tempArray___ecdsaCipherSuites_index];
                        if (Global.equals(if_cipherSuite, cipherSuite))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// The dispatcher is read once into a local, so the null check and the call see the same
        /// value.
        /// </summary>
        private void raiseReceive(DataBuffer buffer)
        {
            IAction1 hook = _onReceive;
            if (hook != null)
            {
                hook.invoke(buffer);
            }
        }
        
        /// <summary>
        /// <para>Sends network data.</para>
        /// </summary>
        public override void send(DataBuffer buffer)
        {
            // Null buffers, and sends while Closed or Failed, are dropped without error. The first
            // state test runs without the lock. The queueing branch tests again under the lock
            // because the handshake thread may have set Connected in the meantime, in which case
            // the buffer is encrypted instead of queued.
            if (buffer != null)
            {
                if (Global.equals(getState(), DtlsTransportState.Connected))
                {
                    sendToEncryptor(buffer);
                }
                else
                {
                    if (Global.equals(getState(), DtlsTransportState.Connecting) || Global.equals(getState(), DtlsTransportState.New))
                    {
                        lock (__lock)
                        {
                            if (Global.equals(getState(), DtlsTransportState.Connecting) || Global.equals(getState(), DtlsTransportState.New))
                            {
                                __sendQueue.add(buffer);
                            }
                            else
                            {
                                if (Global.equals(getState(), DtlsTransportState.Connected))
                                {
                                    sendToEncryptor(buffer);
                                }
                            }
                        }
                    }
                }
            }
        }
        
        public virtual Transport getInnerTransport()
        {
            return _innerTransport;
        }
        
        /// <summary>
        /// Server first, then client. It returns false and sends nothing when no engine exists yet;
        /// send ignores the result.
        /// </summary>
        private bool sendToEncryptor(DataBuffer buffer)
        {
            if (__dtlsServer != null)
            {
                __dtlsServer.send(buffer);
                return true;
            }
            if (__dtlsClient != null)
            {
                __dtlsClient.send(buffer);
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// The first recorded remote certificate, or null when none has been recorded.
        /// </summary>
        internal virtual DtlsCertificate getRemoteCertificate()
        {
            return (DtlsCertificate)Utility.firstOrDefault(__remoteCertificates);
        }
        
        /// <summary>
        /// <para>Adds an 'on receive' listener.</para>
        /// </summary>
        public override void addOnReceive(IAction1 value)
        {
            // A null value is ignored, and duplicates are kept. The first add creates the
            // dispatcher that raiseReceive calls.
            if (value != null)
            {
                if (_onReceive == null)
                {
                    _onReceive = new OnReceiveDispatcher(this);
                }
                __onReceive.add(value);
            }
        }
        
        /// <summary>
        /// <para>Gets whether this connection is closed.</para>
        /// </summary>
        public override bool getIsClosed()
        {
            // Only Closed counts as closed; a Failed transport reports false here.
            return Global.equals(getState(), DtlsTransportState.Closed);
        }
        
        public virtual DtlsCertificate[] getLocalCertificates()
        {
            return __localCertificates;
        }
        
        internal virtual DtlsCertificate[] getRemoteCertificates()
        {
            // Returns a new array built from the list, so changes to it do not affect the stored
            // certificates.
            return (DtlsCertificate[])((DtlsCertificate[])__remoteCertificates.toArray(new DtlsCertificate[0]));
        }
        
        private void processRemoteCertificate(DtlsCertificate certificate)
        {
            // Appended under the shared lock, so certificates keep the order in which they arrive.
            lock (__lock)
            {
                __remoteCertificates.add(certificate);
            }
        }
        
        /// <summary>
        /// <para>Removes an 'on receive' listener.</para>
        /// </summary>
        public override void removeOnReceive(IAction1 value)
        {
            // Uses the same id-based matching as removeOnStateChange. When the list empties, the
            // dispatcher is cleared and raiseReceive stops delivering.
            if (value is IActionDelegate1)
            {
                IAction1 action = Global.findIActionDelegate1WithId(__onReceive, ((IActionDelegate1)(value)).getId());
                if (action != null)
                {
                    value = action;
                }
            }
            __onReceive.remove(value);
            if (__onReceive.size() == 0)
            {
                _onReceive = null;
            }
        }

        /// <summary>
        /// Lookup tables for isCompatible: six suites accepted with Rsa keys and three with Ecdsa
        /// keys.
        /// </summary>
        static DtlsTransport()
        {
            __rsaCipherSuites = new DtlsCipherSuite[] {DtlsCipherSuite.RsaAes128Sha, DtlsCipherSuite.EcdheRsaAes128Sha, DtlsCipherSuite.RsaAes128GcmSha256, DtlsCipherSuite.EcdheRsaAes128GcmSha256, DtlsCipherSuite.RsaAes128CbcSha256, DtlsCipherSuite.EcdheRsaAes128CbcSha256};
            __ecdsaCipherSuites = new DtlsCipherSuite[] {DtlsCipherSuite.EcdheEcdsaAes128Sha, DtlsCipherSuite.EcdheEcdsaAes128GcmSha256, DtlsCipherSuite.EcdheEcdsaAes128CbcSha256};
        }
        
        
        /// <summary>
        /// Gives OnStateChangeDispatcher access to the private handler list.
        /// </summary>
        internal static List getOnStateChangeHandlers(DtlsTransport transport)
        {
            return transport.__onStateChange;
        }

        /// <summary>
        /// Static forwarders let the nested delegate classes call the given transport's private
        /// methods.
        /// </summary>
        internal static void invokeProcessCoreDtlsError(DtlsTransport transport, java.lang.Exception ex)
        {
            transport.processCoreDtlsError(ex);
        }

        internal static void invokeProcessDataDecrypted(DtlsTransport transport, DataBuffer buffer)
        {
            transport.processDataDecrypted(buffer);
        }

        internal static void invokeSendEncryptedData(DtlsTransport transport, DataBuffer data)
        {
            transport.sendEncryptedData(data);
        }

        internal static void invokeProcessReceive(DtlsTransport transport, DataBuffer buffer)
        {
            transport.processReceive(buffer);
        }

        internal static void invokeDoDtls(DtlsTransport transport, ManagedThread thread)
        {
            transport.doDtls(thread);
        }

        //[fm.mitavik.IAction1`1<fm.mitavik.DataBuffer>]
        internal class OnReceiveDispatcher : java.lang.Object, IAction1
        {
            
            internal DtlsTransport transport;
            
            public virtual void invoke(DataBuffer p0)
            {
                // Iterates over a copy of the list, so a handler that adds or removes handlers
                // during delivery does not disturb the loop. Every handler receives the same
                // buffer.
                foreach (IAction1 handler_ in new ArrayList(DtlsTransport.getOnReceiveHandlers(transport)))
                {
                    handler_.invoke(p0);
                }
            }
            
            internal OnReceiveDispatcher(DtlsTransport transport) : base()
            {
                this.transport = transport;
            }
            
            public virtual void invoke(object obj)
            {
                // The untyped entry point casts to DataBuffer; an argument of another type fails
                // the cast.
                invoke((DataBuffer)obj);
            }
        }

        //[fm.mitavik.IActionDelegate1`1<fm.mitavik.DataBuffer>]
        internal class StartReceiveRemoveDelegate : java.lang.Object, IActionDelegate1
        {
            
            /// <summary>
            /// Built by start only so the inner transport can match it by id for removal. If it
            /// were invoked, it would forward to processReceive just like the add delegate.
            /// </summary>
            internal DtlsTransport transport;
            
            internal StartReceiveRemoveDelegate(DtlsTransport transport) : base()
            {
                this.transport = transport;
            }
            
            public virtual void invoke(DataBuffer buffer)
            {
                DtlsTransport.invokeProcessReceive(transport, buffer);
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.DtlsTransport.processReceive";
            }
            
            public virtual void invoke(object obj)
            {
                invoke((DataBuffer)obj);
            }
        }

        //[fm.mitavik.IActionDelegate1`1<fm.mitavik.DataBuffer>]
        internal class StartReceiveAddDelegate : java.lang.Object, IActionDelegate1
        {
            
            /// <summary>
            /// start registers this on the inner transport; it forwards each inbound buffer to
            /// processReceive.
            /// </summary>
            internal DtlsTransport transport;
            
            internal StartReceiveAddDelegate(DtlsTransport transport) : base()
            {
                this.transport = transport;
            }
            
            public virtual void invoke(DataBuffer buffer)
            {
                DtlsTransport.invokeProcessReceive(transport, buffer);
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.DtlsTransport.processReceive";
            }
            
            public virtual void invoke(object obj)
            {
                invoke((DataBuffer)obj);
            }
        }

        //[fm.mitavik.IActionDelegate1`1<fm.mitavik.ManagedThread>]
        internal class DoDtlsDelegate : java.lang.Object, IActionDelegate1
        {
            
            /// <summary>
            /// Thread entry point created by start; it forwards its thread argument to doDtls.
            /// </summary>
            internal DtlsTransport transport;
            
            internal DoDtlsDelegate(DtlsTransport transport) : base()
            {
                this.transport = transport;
            }
            
            public virtual void invoke(ManagedThread thread)
            {
                DtlsTransport.invokeDoDtls(transport, thread);
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.DtlsTransport.doDtls";
            }
            
            public virtual void invoke(object obj)
            {
                invoke((ManagedThread)obj);
            }
        }

        //[fm.mitavik.IAction1`1<fm.mitavik.DtlsTransport>]
        internal class OnStateChangeDispatcher : java.lang.Object, IAction1
        {
            
            internal DtlsTransport transport;
            
            public virtual void invoke(DtlsTransport p0)
            {
                // Calls each handler with the transport, iterating over a copy of the list as
                // OnReceiveDispatcher does.
                foreach (IAction1 handler_ in new ArrayList(DtlsTransport.getOnStateChangeHandlers(transport)))
                {
                    handler_.invoke(p0);
                }
            }
            
            internal OnStateChangeDispatcher(DtlsTransport transport) : base()
            {
                this.transport = transport;
            }
            
            public virtual void invoke(object obj)
            {
                invoke((DtlsTransport)obj);
            }
        }

        //[fm.mitavik.IActionDelegate1`1<java.lang.Exception>]
        internal class ServerErrorDelegate : java.lang.Object, IActionDelegate1
        {
            
            /// <summary>
            /// The server engine's error callback, routing exceptions to processCoreDtlsError.
            /// </summary>
            internal DtlsTransport transport;
            
            internal ServerErrorDelegate(DtlsTransport transport) : base()
            {
                this.transport = transport;
            }
            
            public virtual void invoke(java.lang.Exception ex)
            {
                DtlsTransport.invokeProcessCoreDtlsError(transport, ex);
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.DtlsTransport.processCoreDtlsError";
            }
            
            public virtual void invoke(object obj)
            {
                invoke((java.lang.Exception)obj);
            }
        }

        //[fm.mitavik.IActionDelegate1`1<java.lang.Exception>]
        internal class ClientErrorDelegate : java.lang.Object, IActionDelegate1
        {
            
            /// <summary>
            /// The client engine's error callback, sharing its id and target with
            /// ServerErrorDelegate.
            /// </summary>
            internal DtlsTransport transport;
            
            internal ClientErrorDelegate(DtlsTransport transport) : base()
            {
                this.transport = transport;
            }
            
            public virtual void invoke(java.lang.Exception ex)
            {
                DtlsTransport.invokeProcessCoreDtlsError(transport, ex);
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.DtlsTransport.processCoreDtlsError";
            }
            
            public virtual void invoke(object obj)
            {
                invoke((java.lang.Exception)obj);
            }
        }

        //[fm.mitavik.IActionDelegate1`1<fm.mitavik.DataBuffer>]
        internal class ServerDataDecryptedDelegate : java.lang.Object, IActionDelegate1
        {
            
            /// <summary>
            /// The server engine's decrypted-data callback, routed to processDataDecrypted.
            /// </summary>
            internal DtlsTransport transport;
            
            internal ServerDataDecryptedDelegate(DtlsTransport transport) : base()
            {
                this.transport = transport;
            }
            
            public virtual void invoke(DataBuffer buffer)
            {
                DtlsTransport.invokeProcessDataDecrypted(transport, buffer);
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.DtlsTransport.processDataDecrypted";
            }
            
            public virtual void invoke(object obj)
            {
                invoke((DataBuffer)obj);
            }
        }

        //[fm.mitavik.IActionDelegate1`1<fm.mitavik.DataBuffer>]
        internal class ServerSendEncryptedDelegate : java.lang.Object, IActionDelegate1
        {
            
            /// <summary>
            /// Passed to the server's open as the output path for encrypted records, routed to
            /// sendEncryptedData, where server flights are tracked.
            /// </summary>
            internal DtlsTransport transport;
            
            internal ServerSendEncryptedDelegate(DtlsTransport transport) : base()
            {
                this.transport = transport;
            }
            
            public virtual void invoke(DataBuffer data)
            {
                DtlsTransport.invokeSendEncryptedData(transport, data);
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.DtlsTransport.sendEncryptedData";
            }
            
            public virtual void invoke(object obj)
            {
                invoke((DataBuffer)obj);
            }
        }

        //[fm.mitavik.IActionDelegate1`1<fm.mitavik.DataBuffer>]
        internal class ClientDataDecryptedDelegate : java.lang.Object, IActionDelegate1
        {
            
            /// <summary>
            /// The client engine's decrypted-data callback, routed to processDataDecrypted.
            /// </summary>
            internal DtlsTransport transport;
            
            internal ClientDataDecryptedDelegate(DtlsTransport transport) : base()
            {
                this.transport = transport;
            }
            
            public virtual void invoke(DataBuffer buffer)
            {
                DtlsTransport.invokeProcessDataDecrypted(transport, buffer);
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.DtlsTransport.processDataDecrypted";
            }
            
            public virtual void invoke(object obj)
            {
                invoke((DataBuffer)obj);
            }
        }

        //[fm.mitavik.IActionDelegate1`1<fm.mitavik.DataBuffer>]
        internal class ClientSendEncryptedDelegate : java.lang.Object, IActionDelegate1
        {
            
            /// <summary>
            /// Passed to the client's open as its output path; sendEncryptedData forwards client
            /// records without tracking flights.
            /// </summary>
            internal DtlsTransport transport;
            
            internal ClientSendEncryptedDelegate(DtlsTransport transport) : base()
            {
                this.transport = transport;
            }
            
            public virtual void invoke(DataBuffer data)
            {
                DtlsTransport.invokeSendEncryptedData(transport, data);
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.DtlsTransport.sendEncryptedData";
            }
            
            public virtual void invoke(object obj)
            {
                invoke((DataBuffer)obj);
            }
        }

        //[fm.mitavik.IActionDelegate1`1<fm.mitavik.DataBuffer>]
        internal class StopReceiveRemoveDelegate : java.lang.Object, IActionDelegate1
        {
            
            /// <summary>
            /// setState uses this on Closed or Failed. Its id matches the one registered by start,
            /// so the inner transport can find and remove that handler.
            /// </summary>
            internal DtlsTransport transport;
            
            internal StopReceiveRemoveDelegate(DtlsTransport transport) : base()
            {
                this.transport = transport;
            }
            
            public virtual void invoke(DataBuffer buffer)
            {
                DtlsTransport.invokeProcessReceive(transport, buffer);
            }
            
            public virtual string getId()
            {
                return "fm.mitavik.DtlsTransport.processReceive";
            }
            
            public virtual void invoke(object obj)
            {
                invoke((DataBuffer)obj);
            }
        }

    }
}
