/*
 * Wires a connection's transports together. doBuildCoreTransport makes an ICE gatherer, an ICE
 * transport and, if needed, a DTLS transport for a stream, plus a second set for RTCP when not
 * multiplexed. It records them in id-keyed maps and subscribes the connection's handlers.
 * doAssignCoreTransportToStream then ties a stream to those transports, and startStreamCore starts
 * the ICE transport against the stream's remote ICE parameters, so the calls must run in that
 * order. Transport events come back through handlers such as processSctpTransportStateChange, and
 * failures go to shutdownOnFailure, which moves the connection to Failing and tears it down.
 * setState makes Closed and Failed wait for the scheduler to stop, and most work holds
 * _connectionLock, which is also passed to every gatherer and transport built here.
 */
namespace valmebex.mitavik
{
    using System.Net;
    using java.lang;
    using System = global::System;

    public partial class Connection : ConnectionBase
    {
        // The fields the Connection pieces use (written from their uses).
        private static ILog __log;
        private static DtlsCertificate[] _defaultLocalDtlsCertificates;
        /// <summary>
        /// Scheduler passed to the gatherers, ICE transports and core transports built here.
        /// setState adds and removes the RTT logging and connection-timeout items on it, and stops
        /// it before Closed or Failed reach the base class.
        /// </summary>
        private Scheduler __scheduler;
        private StreamCollection __streams;
        private Promise __promiseToBeResolved;
        private bool __createOffer;
        private bool __createAnswer;
        private bool _originalSignallingExchangeComplete;
        private SessionDescription __localDescription;
        private SessionDescription __oldLocalDescription;
        private SessionDescription __remoteDescription;
        private long __localSignallingSessionId;
        private long __localSignallingSessionVersion;
        private IceGatheringState __gatheringState;
        private IceConnectionState __iceConnectionState;
        private IcePolicy __icePolicy;
        private IceServerCollection __iceServers;
        /// <summary>
        /// Tie breaker handed to IceTransport.start in startStreamCore.
        /// </summary>
        private long __iceTieBreaker;
        private int __keepAliveInterval;
        private int __testRoundTripTime;
        /// <summary>
        /// Added to the scheduler when the connection becomes Connected and removed again on
        /// Failing or Closing.
        /// </summary>
        private ScheduledItem __logRTT;
        /// <summary>
        /// Taken off the scheduler when the connection enters Failing or Closing.
        /// </summary>
        private ScheduledItem __establishConnectionTimeoutSI;
        private ScheduledItem __verifyGatherersDownScheduledItem;
        private java.util.ArrayList __cachedLocalCandidates;
        /// <summary>
        /// Core transports for the RTP component, or the only component when multiplexed, appended
        /// by doBuildCoreTransport.
        /// </summary>
        private java.util.ArrayList __primaryCoreTransports;
        /// <summary>
        /// Core transports for a separate RTCP component, filled only when doBuildCoreTransport
        /// runs with multiplex false.
        /// </summary>
        private java.util.ArrayList __secondaryCoreTransports;
        /// <summary>
        /// Gatherer id to gatherer, filled when doBuildCoreTransport makes a new gatherer.
        /// </summary>
        private java.util.HashMap __gatherers;
        private java.util.HashMap __iceTransports;
        private java.util.HashMap __dtlsTransports;
        /// <summary>
        /// Gatherer id to a list of core transports, filled through addToDictionaryList.
        /// </summary>
        private java.util.HashMap __coreTransportsForGatherer;
        /// <summary>
        /// ICE transport id to the core transport that owns it.
        /// </summary>
        private java.util.HashMap __coreTransportForIceTransport;
        /// <summary>
        /// DTLS transport id to the core transport that owns it, filled only for DTLS streams.
        /// </summary>
        private java.util.HashMap __coreTransportForDtlsTransport;
        /// <summary>
        /// ICE transport id to the list of streams using it. startStreamCore needs a non-empty list
        /// here and reads the remote ICE parameters from its first entry.
        /// </summary>
        private java.util.HashMap __streamsForIceTransport;
        /// <summary>
        /// DTLS transport id to the list of streams using it, filled only for streams that use
        /// DTLS.
        /// </summary>
        private java.util.HashMap __streamsForDtlsTransport;
        private java.util.HashMap __streamForAudioTransport;
        private java.util.HashMap __streamForVideoTransport;
        /// <summary>
        /// SCTP transport id to its DataStream, read by processSctpTransportStateChange when the
        /// SCTP transport connects.
        /// </summary>
        private java.util.HashMap __streamForSctpTransport;
        private java.util.HashMap __streamForReliableDataTransport;
        private object __dtlsCertificatesLock;
        private object __localDtlsFingerprintLock;
        private DtlsCertificate[] __localDtlsCertificates;
        private DtlsFingerprint[] __localDtlsFingerprints;
        /// <summary>
        /// Cipher suites and the DTLS version limits below are handed to every DtlsTransport built
        /// in doBuildCoreTransport, including the complementary RTCP one.
        /// </summary>
        private DtlsCipherSuite[] __cipherSuites;
        private DtlsProtocolVersion __dtlsClientVersion;
        private DtlsProtocolVersion __dtlsServerMinVersion;
        private DtlsProtocolVersion __dtlsServerMaxVersion;
        private BundlePolicy _bundlePolicy;
        private MultiplexPolicy _multiplexPolicy;
        private IceRole _iceRole;
        private AddressType[] _iceAddressTypes;
        private IcePortRange _icePortRange;
        private string[] _privateIPAddresses;
        private string[] _publicIPAddresses;
        private IFunction1 _createDatagramSocket;
        private IFunction1 _createStreamSocket;
        private IFunction1 _testReceivedRtpBuffer;
        private IFunction1 _testSendingRtpBuffer;
        private int _stunBindingRequestLimit;
        private int _stunRequestTimeout;
        private int _tcpConnectTimeout;
        private int _turnAllocateRequestLimit;
        private bool _synchronizeMediaStreams;
        private bool _verboseDebugMessages;

        /// <summary>
        /// Handles an SCTP transport state change under the connection lock. Connected starts the
        /// stream's reliable data transport, while Failed, Closing or Closed shut the connection
        /// down unless it is already terminating. New, Connecting and Failing are ignored, and so
        /// is any change once the connection is Closed, Failing or Failed.
        /// </summary>
        private void processSctpTransportStateChange(SctpTransport transport) {
            SctpTransportState state = transport.getState();
			lock (_connectionLock) {
                if (!ConnectionState.Closed.Equals(base.getState()) && !ConnectionState.Failing.Equals(base.getState()) && !ConnectionState.Failed.Equals(base.getState())) {
                    if (!SctpTransportState.New.Equals(state) && !SctpTransportState.Connecting.Equals(state)) {
                        if (SctpTransportState.Connected.Equals(state)) {
                            try {
                                // The stream is found by SCTP transport id. A missing entry or any
                                // other exception in these lines lands in the catch and shuts the
                                // connection down with ConnectionTransportStartError.
                                DataStream stream = (DataStream) HashMapExtensions.getItem(__streamForSctpTransport).get(transport.getId());
                                ReliableTransport reliableDataTransport = stream.getReliableDataTransport();
                                DtlsRole role = stream.getLocalDtlsParameters().getRole();
                                // The reliable transport starts as client exactly when the local
                                // DTLS role is Client: role Client gives start(true), and role
                                // Server gives start(false).
                                reliableDataTransport.start(DtlsRole.Client.Equals(role));
                            } catch (System.Exception ex) {
                                // MapException turns the .NET exception into a
                                // java.lang.Exception. When it yields null, the original exception
                                // is rethrown and no shutdown happens here.
                                Exception cause = IKVM.Runtime.ByteCodeHelper.MapException<Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                                if (cause == null) {
                                    throw;
                                }
                                string message = StringExtensions.format("Sctp Transport started but corresponding ReliableData transport cannot be found for the data stream on connection {0}.", base.getId());
                                __log.error(message, cause);
                                Error error = new Error(ErrorCode.ConnectionTransportStartError, cause);
                                this.shutdownOnFailure(error, TransportType.SctpTransport, transport.getId());
                                return;
                            }
                        } else if (!SctpTransportState.Failing.Equals(state)) {
                            // Only Failed, Closing and Closed go past this point; any other state
                            // returns without touching the connection.
                            if (!SctpTransportState.Failed.Equals(state) && !SctpTransportState.Closing.Equals(state) && !SctpTransportState.Closed.Equals(state)) {
                                return;
                            }
                            // A connection that is not yet terminating treats the SCTP transport
                            // going down as its own failure.
                            if (!base.getIsTerminatingOrTerminated()) {
                                Error shutdownError = null;
                                if (SctpTransportState.Failed.Equals(state)) {
                                    // For Failed, the transport's own error is reused; Closing or
                                    // Closed instead get a new ConnectionTransportClosed error.
                                    shutdownError = transport.getError();
                                    __log.error(StringExtensions.format("{0}. Connection {1} will shut down.", shutdownError.getDescription(), base.getId()));
                                } else {
                                    string reason = "Sctp Transport shut down unexpectedly. Connection will shut down.";
                                    shutdownError = new Error(ErrorCode.ConnectionTransportClosed, new Exception(reason));
                                }
                                this.shutdownOnFailure(shutdownError, TransportType.SctpTransport, transport.getId());
                            } else {
                                // The connection is already terminating: while it closes, the
                                // transport going down is passed to processSctpTransportDown, and
                                // once the connection has fully closed the state handler is only
                                // unsubscribed.
                                if (ConnectionState.Closing.Equals(base.getState()) || ConnectionState.Failing.Equals(base.getState())) {
                                    this.processSctpTransportDown(transport);
                                } else if (ConnectionState.Closed.Equals(base.getState()) || ConnectionState.Failed.Equals(base.getState())) {
                                    __log.debug(StringExtensions.format("Sctp transport reports being in {1} state, but Connection {0} is already closed.", base.getId(), state.toString()));
                                    transport.removeOnStateChange(new SctpTransportStateChangeHandler(this));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Binds a stream to its RTP core transport and, when one is given, a separate RTCP core
        /// transport. It sets them on the stream, lists the stream under each ICE transport id and,
        /// for DTLS streams, under each DTLS transport id, and pushes the stream's encryption modes
        /// to those DTLS transports. It returns null on success; on failure it shuts the connection
        /// down and returns the error. It takes no lock itself, and assignCoreTransportToStream
        /// wraps it in one.
        /// </summary>
        private Error doAssignCoreTransportToStream(Stream stream, CoreTransport rtpCoreTransport, CoreTransport rtcpCoreTransport) {
            string id = null;
            try {
                stream.setCoreTransportRtp(rtpCoreTransport);
                id = rtpCoreTransport.getIceTransport().getId();
                // This list entry is what startStreamCore later reads to find the streams, ICE
                // role and remote ICE parameters for this ICE transport.
                addToDictionaryList(__streamsForIceTransport, id, stream);
                StreamType type = stream.getType();
                if (StreamType.Audio.Equals(type) || StreamType.Video.Equals(stream.getType())) {
                    string componentPrefix = "RTP component ";
                    // Example: an audio stream with an RTCP transport logs "Assigned RTP component
                    // IceTransport with ID …", and without one just "Assigned IceTransport with ID
                    // …". Any type that is not Audio here is printed as Video.
                    __log.debug(StringExtensions.format("Assigned {3}IceTransport with ID {0} to {1} stream with ID {2}.", id, !StreamType.Audio.Equals(type) ? "Video" : "Audio", stream.getId(), rtcpCoreTransport != null ? componentPrefix : ""));
                } else if (StreamType.Application.Equals(type)) {
                    __log.debug(StringExtensions.format("Assigned IceTransport with ID {0} to a {1} stream with ID {2}.", id, "Data", stream.getId()));
                }
                if (stream.getUseDtls()) {
                    addToDictionaryList(__streamsForDtlsTransport, rtpCoreTransport.getDtlsTransport().getId(), stream);
                    DtlsTransport dtlsTransport = rtpCoreTransport.getDtlsTransport();
                    if (dtlsTransport != null) {
                        dtlsTransport.setEncryptionModes(stream.getEncryptionModes());
                    }
                }
                // A null RTCP transport means RTP and RTCP share one transport, which is what
                // doBuildCoreTransport returns when multiplex is true; then only one set of
                // entries is made.
                if (rtcpCoreTransport != null) {
                    id = rtcpCoreTransport.getIceTransport().getId();
                    if (StreamType.Audio.Equals(type) || StreamType.Video.Equals(stream.getType())) {
                        __log.debug(StringExtensions.format("Assigned RTCP component IceTransport with ID {0} to {1} stream with ID {2}.", id, !StreamType.Audio.Equals(type) ? "Video" : "Audio", stream.getId()));
                    }
                    stream.setCoreTransportRtcp(rtcpCoreTransport);
                    addToDictionaryList(__streamsForIceTransport, id, stream);
                    if (stream.getUseDtls()) {
                        addToDictionaryList(__streamsForDtlsTransport, rtcpCoreTransport.getDtlsTransport().getId(), stream);
                        DtlsTransport rtcpDtlsTransport = rtcpCoreTransport.getDtlsTransport();
                        if (rtcpDtlsTransport != null) {
                            rtcpDtlsTransport.setEncryptionModes(stream.getEncryptionModes());
                        }
                    }
                }
                return null;
            } catch (System.Exception ex) {
                Exception cause = IKVM.Runtime.ByteCodeHelper.MapException<Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (cause == null) {
                    throw;
                }
                string message = StringExtensions.format("Could not assign core transport for stream {0}.", stream.getId());
                __log.error(message, cause);
                Error error = new Error(ErrorCode.ConnectionInternalError, cause);
                error.setException(cause);
                Error causingError = error;
                // TransportType.Unset with a null id marks a failure not tied to one transport,
                // and the same error is returned to the caller.
                this.shutdownOnFailure(causingError, TransportType.Unset, null);
                return causingError;
            }
        }

        /// <summary>
        /// Starts the ICE transport of one core transport against the remote side. It needs the
        /// gatherer and ICE transport set, at least one stream listed under the ICE transport id, a
        /// DTLS transport if any of those streams uses DTLS, and remote ICE parameters on the first
        /// stream. Each unmet need returns a ConnectionInternalError without starting anything, and
        /// success returns null.
        /// </summary>
        private Error startStreamCore(CoreTransport coreTransport) {
            lock (_connectionLock) {
                string message;
                IceGatherer gatherer = coreTransport.getGatherer();
                IceTransport iceTransport = coreTransport.getIceTransport();
                DtlsTransport dtlsTransport = coreTransport.getDtlsTransport();
                java.util.ArrayList list = null;
                if ((gatherer == null) || (iceTransport == null)) {
                    message = "Core transport not prepared prior to starting internal stream transports.";
                    return new Error(ErrorCode.ConnectionInternalError, new Exception(message));
                }
                // Holder carries tryGetValue's out value; list stays null when the id is absent,
                // and the found check covers that before size is read.
                Holder holder = new Holder(null);
                bool found = HashMapExtensions.tryGetValue(__streamsForIceTransport, iceTransport.getId(), holder);
                list = (java.util.ArrayList) holder.getValue();
                if (!found || (list.size() < 1)) {
                    message = StringExtensions.format("Core transport cannot start because there are no streams associated with core transport.", new object[0]);
                    return new Error(ErrorCode.ConnectionInternalError, new Exception(message));
                }
                if (dtlsTransport == null) {
                    bool requiresDtls = false;
                    java.util.Iterator iterator = list.iterator();
                    while (iterator.hasNext()) {
                        Stream stream = (Stream) iterator.next();
                        // This loop runs only when there is no DTLS transport. The connection's
                        // ICE role is set from each stream in turn, so with several streams the
                        // last one's role is used at start.
                        this.setIceRole(stream.getIceRole());
                        if (stream.getUseDtls()) {
                            requiresDtls = true;
                        }
                    }
                    if (requiresDtls) {
                        message = "Core transport not prepared prior to starting internal stream transports. Dtls transport is missing.";
                        return new Error(ErrorCode.ConnectionInternalError, new Exception(message));
                    }
                }
                // Only the first stream's remote ICE parameters are used; with several streams on
                // one transport, the first one listed decides.
                IceParameters remoteIceParameters = ((Stream) ArrayListExtensions.getItem(list).get(0)).getRemoteIceParameters();
                if (remoteIceParameters == null) {
                    message = StringExtensions.format("Core transport cannot start because RemoteIceParameters for this connection are not set.", new object[0]);
                    return new Error(ErrorCode.ConnectionInternalError, new Exception(message));
                }
                try {
                    // The tie breaker is the ICE value that settles a role conflict when both
                    // sides claim the same controlling or controlled role.
                    coreTransport.getIceTransport().start(gatherer, remoteIceParameters, this.getIceRole(), __iceTieBreaker);
                } catch (System.Exception ex) {
                    Exception cause = IKVM.Runtime.ByteCodeHelper.MapException<Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if (cause == null) {
                        throw;
                    }
                    // A start failure maps to IceTransportStartError. No shutdown is started on
                    // this path; the caller gets the error.
                    return new Error(ErrorCode.IceTransportStartError, cause);
                }
            }
            return null;
        }

        /// <summary>
        /// For Closed or Failed with a scheduler, the change is handed to the scheduler stop
        /// handlers, which carry the state and error, and true is returned at once without calling
        /// the base class here.
        /// </summary>
        // The scheduler stop handlers (Connection.TransportHandlers.cs) apply the held state change through this.
        internal static void raiseStateChange(Connection connection, ConnectionState state, Error error) {
            // Goes through setStateBase rather than setState, so that once the scheduler has
            // stopped, Closed or Failed reaches the base class instead of starting another
            // scheduler stop.
            connection.setStateBase(state, error);
        }

        /// <summary>
        /// Gives the static raiseStateChange a way to reach base.setState, since a static method
        /// cannot call through base.
        /// </summary>
        private bool setStateBase(ConnectionState state, Error error) {
            return base.setState(state, error);
        }

        /// <summary>
        /// Hooks state changes to drive the scheduler. Closed or Failed with a scheduler is
        /// deferred: the scheduler is stopped, the state and error travel with the success and
        /// failure actions, and true is returned without waiting. Connected schedules __logRTT, and
        /// Failing or Closing remove the timeout and RTT items before the base class applies the
        /// state.
        /// </summary>
        internal override bool setState(ConnectionState state, Error error) {
            if (ConnectionState.Closed.Equals(state) || ConnectionState.Failed.Equals(state)) {
                if (__scheduler != null) {
                    StateChangeSuccessAction stoppedHandler = new StateChangeSuccessAction(this, state, error);
                    StateChangeFailureAction stopFailedHandler = new StateChangeFailureAction(this, state, error);
                    __scheduler.stop().then(stoppedHandler).fail(stopFailedHandler);
                    return true;
                }
            } else if (ConnectionState.Connected.Equals(state)) {
                __scheduler.add(__logRTT);
            } else if (ConnectionState.Failing.Equals(state) || ConnectionState.Closing.Equals(state)) {
                __scheduler.remove(__establishConnectionTimeoutSI);
                __scheduler.remove(__logRTT);
            }
            // Without a scheduler, Closed or Failed fall through to here and apply at once.
            return base.setState(state, error);
        }

        /// <summary>
        /// Builds and registers the transports for one stream and returns them in the holders: core
        /// for RTP, and coreRtcp for a separate RTCP component, which stays null when multiplex is
        /// true. Each piece goes into the id-keyed maps, is subscribed to the connection's
        /// handlers, and is appended to the primary or secondary list. It returns null on success
        /// or a ConnectionInternalError after clearing state on failure.
        /// </summary>
        private Error doBuildCoreTransport(IceGatherer rtpGatherer, IceGatherer rtcpGatherer, Holder core, Holder coreRtcp, bool multiplex, bool useDtls, int streamIndex) {
            try {
                // Both holders are emptied first, so a caller never sees values from an earlier
                // call.
                core.setValue(null);
                coreRtcp.setValue(null);
                if (rtpGatherer == null) {
                    // The gather options come from createIceGatherOptions for this stream index,
                    // and the log below describes them.
                    IceGatherer gatherer = new IceGatherer(_connectionLock, __scheduler, this.createIceGatherOptions(streamIndex));
                    IceGatherOptions options = gatherer.getOptions();
                    IceServer[] servers = options.getServers();
                    IceGatherPolicy policy = options.getPolicy();
                    string serverDescription = "";
                    if (servers == null || ArrayExtensions.getLength(servers) == 0) {
                        serverDescription = "no stun or turn servers";
                    } else {
                        string[] urls = new string[ArrayExtensions.getLength(servers)];
                        for (int index = 0; index < ArrayExtensions.getLength(servers); index++) {
                            string url = servers[index].getUrl();
                            urls[index] = url ?? "";
                        }
                        // Example: two servers with URLs a and b give "servers: a, b", one gives
                        // "server: a", and a server with a null URL shows as an empty entry.
                        serverDescription = StringExtensions.concat(ArrayExtensions.getLength(urls) != 1 ? "servers: " : "server: ", StringExtensions.join(", ", urls));
                    }
                    // Any policy other than All or NoHost is described as Relay only.
                    string policyDescription = IceGatherPolicy.All.Equals(policy) ? "All" : (IceGatherPolicy.NoHost.Equals(policy) ? "No host" : "Relay only");
                    __log.debug(StringExtensions.format("Prepared Gatherer {0} with gather policy {1} and {2}.", gatherer.getId(), policyDescription, serverDescription));
                    IceTransport iceTransport = new IceTransport(_connectionLock, base.getId(), __scheduler, this.getIceTransportOptions());
                    iceTransport.setIcePolicy(this.getIcePolicy());
                    if (useDtls) {
                        // The DTLS transport sits on the ICE transport and uses the connection's
                        // certificates, cipher suites and version limits.
                        DtlsTransport dtlsTransport = new DtlsTransport(_connectionLock, base.getId(), iceTransport, this.getLocalDtlsCertificates(), __cipherSuites, __dtlsServerMinVersion, __dtlsServerMaxVersion, __dtlsClientVersion);
                        core.setValue(new CoreTransport(_connectionLock, base.getId(), __scheduler, gatherer, iceTransport, dtlsTransport));
                    } else {
                        core.setValue(new CoreTransport(_connectionLock, base.getId(), __scheduler, gatherer, iceTransport, null));
                    }
                    HashMapExtensions.set(HashMapExtensions.getItem(__gatherers), ((CoreTransport) core.getValue()).getGatherer().getId(), ((CoreTransport) core.getValue()).getGatherer());
                    ((CoreTransport) core.getValue()).getGatherer().removeOnStateChange(new GathererStateChangeHandler1(this));
                    ((CoreTransport) core.getValue()).getGatherer().addOnStateChange(new GathererStateChangeHandler2(this));
                    ((CoreTransport) core.getValue()).getGatherer().removeOnLocalCandidate(new NewLocalCandidateHandler1(this));
                    ((CoreTransport) core.getValue()).getGatherer().addOnLocalCandidate(new NewLocalCandidateHandler2(this));
                    // Without multiplexing, RTCP gets its own complementary core transport built
                    // from the RTP one, with the same DTLS settings when DTLS is used.
                    if (!multiplex) {
                        if (useDtls) {
                            coreRtcp.setValue(((CoreTransport) core.getValue()).createComplementaryCoreTransport(this.getLocalDtlsCertificates(), __cipherSuites, __dtlsServerMinVersion, __dtlsServerMaxVersion, __dtlsClientVersion));
                        } else {
                            coreRtcp.setValue(((CoreTransport) core.getValue()).createComplementaryCoreTransport());
                        }
                        HashMapExtensions.set(HashMapExtensions.getItem(__gatherers), ((CoreTransport) coreRtcp.getValue()).getGatherer().getId(), ((CoreTransport) coreRtcp.getValue()).getGatherer());
                        ((CoreTransport) coreRtcp.getValue()).getGatherer().removeOnStateChange(new GathererStateChangeHandler3(this));
                        ((CoreTransport) coreRtcp.getValue()).getGatherer().addOnStateChange(new GathererStateChangeHandler4(this));
                        ((CoreTransport) coreRtcp.getValue()).getGatherer().removeOnLocalCandidate(new NewLocalCandidateHandler3(this));
                        ((CoreTransport) coreRtcp.getValue()).getGatherer().addOnLocalCandidate(new NewLocalCandidateHandler4(this));
                    }
                }
                // The registration below runs for the RTP core transport and repeats for the RTCP
                // one when present. ICE and DTLS transports are keyed by their own ids and also
                // mapped back to the owning core transport.
                this.addToDictionaryList(__coreTransportsForGatherer, ((CoreTransport) core.getValue()).getGatherer().getId(), core.getValue());
                HashMapExtensions.set(HashMapExtensions.getItem(__iceTransports), ((CoreTransport) core.getValue()).getIceTransport().getId(), ((CoreTransport) core.getValue()).getIceTransport());
                HashMapExtensions.set(HashMapExtensions.getItem(__coreTransportForIceTransport), ((CoreTransport) core.getValue()).getIceTransport().getId(), core.getValue());
                ((CoreTransport) core.getValue()).getIceTransport().removeOnStateChange(new IceTransportStateChangeHandler1(this));
                ((CoreTransport) core.getValue()).getIceTransport().addOnStateChange(new IceTransportStateChangeHandler2(this));
                ((CoreTransport) core.getValue()).getIceTransport().removeOnActiveCandidatePairChange(new ActiveCandidatePairChangeHandler1(this));
                ((CoreTransport) core.getValue()).getIceTransport().addOnActiveCandidatePairChange(new ActiveCandidatePairChangeHandler2(this));
                if (useDtls) {
                    HashMapExtensions.set(HashMapExtensions.getItem(__dtlsTransports), ((CoreTransport) core.getValue()).getDtlsTransport().getId(), ((CoreTransport) core.getValue()).getDtlsTransport());
                    HashMapExtensions.set(HashMapExtensions.getItem(__coreTransportForDtlsTransport), ((CoreTransport) core.getValue()).getDtlsTransport().getId(), core.getValue());
                    ((CoreTransport) core.getValue()).getDtlsTransport().removeOnStateChange(new DtlsTransportStateChangeHandler(this));
                    ((CoreTransport) core.getValue()).getDtlsTransport().addOnStateChange(new ProcessDtlsTransportStateChangeDelegate(this));
                }
                // Appended only after its maps and handlers are set.
                __primaryCoreTransports.add(core.getValue());
                if (coreRtcp.getValue() != null) {
                    this.addToDictionaryList(__coreTransportsForGatherer, ((CoreTransport) coreRtcp.getValue()).getGatherer().getId(), coreRtcp.getValue());
                    HashMapExtensions.set(HashMapExtensions.getItem(__iceTransports), ((CoreTransport) coreRtcp.getValue()).getIceTransport().getId(), ((CoreTransport) coreRtcp.getValue()).getIceTransport());
                    HashMapExtensions.set(HashMapExtensions.getItem(__coreTransportForIceTransport), ((CoreTransport) coreRtcp.getValue()).getIceTransport().getId(), coreRtcp.getValue());
                    ((CoreTransport) coreRtcp.getValue()).getIceTransport().removeOnStateChange(new IceTransportStateChangeHandler1(this));
                    ((CoreTransport) coreRtcp.getValue()).getIceTransport().addOnStateChange(new IceTransportStateChangeHandler2(this));
                    ((CoreTransport) coreRtcp.getValue()).getIceTransport().removeOnActiveCandidatePairChange(new ActiveCandidatePairChangeHandler1(this));
                    ((CoreTransport) coreRtcp.getValue()).getIceTransport().addOnActiveCandidatePairChange(new ActiveCandidatePairChangeHandler2(this));
                    if (useDtls) {
                        HashMapExtensions.set(HashMapExtensions.getItem(__dtlsTransports), ((CoreTransport) coreRtcp.getValue()).getDtlsTransport().getId(), ((CoreTransport) coreRtcp.getValue()).getDtlsTransport());
                        HashMapExtensions.set(HashMapExtensions.getItem(__coreTransportForDtlsTransport), ((CoreTransport) coreRtcp.getValue()).getDtlsTransport().getId(), coreRtcp.getValue());
                        ((CoreTransport) coreRtcp.getValue()).getDtlsTransport().removeOnStateChange(new BuildCoreTransportDtlsStateDelegate2(this));
                        ((CoreTransport) coreRtcp.getValue()).getDtlsTransport().addOnStateChange(new BuildCoreTransportDtlsStateDelegate3(this));
                    }
                    __secondaryCoreTransports.add(coreRtcp.getValue());
                }
            } catch (System.Exception ex) {
                Exception cause = IKVM.Runtime.ByteCodeHelper.MapException<Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (cause == null) {
                    throw;
                }
                // On failure the holders are emptied and the gatherer, core transport and
                // transport maps and lists are cleared in full.
                core.setValue(null);
                coreRtcp.setValue(null);
                __gatherers.clear();
                __primaryCoreTransports.clear();
                __secondaryCoreTransports.clear();
                __coreTransportForIceTransport.clear();
                __coreTransportForDtlsTransport.clear();
                __dtlsTransports.clear();
                __iceTransports.clear();
                string message = StringExtensions.format("Could not build core transport for connection {0}.", base.getId());
                __log.error(message, cause);
                Error error = new Error(ErrorCode.ConnectionInternalError, cause);
                error.setException(cause);
                // This path does not shut the connection down, unlike
                // doAssignCoreTransportToStream; the caller gets the error.
                return error;
            }
            return null;
        }

        /// <summary>
        /// Locked wrapper so callers outside the lock can assign transports.
        /// </summary>
        private Error assignCoreTransportToStream(Stream stream, CoreTransport rtpCoreTransport, CoreTransport rtcpCoreTransport) {
            lock (_connectionLock) {
                return this.doAssignCoreTransportToStream(stream, rtpCoreTransport, rtcpCoreTransport);
            }
        }

        /// <summary>
        /// Moves the connection to Failing with the given error and tears it down without a
        /// graceful close. Nothing happens when the connection is already terminating or when
        /// setState refuses the change, so only a call whose change to Failing is accepted logs and
        /// shuts down. causingTransport is used only in the log message.
        /// </summary>
        private void shutdownOnFailure(Error error, TransportType causingTransport, string transportId) {
            lock (_connectionLock) {
                if (!base.getIsTerminatingOrTerminated() && this.setState(ConnectionState.Failing, error)) {
                    string message = StringExtensions.format("Error encountered: {0} Causing transport: {1}. Connection will shut down.", error.getDescription(), causingTransport.toString());
                    __log.error(message);
                    this.simpleNonGracefulShutdown();
                }
            }
        }

        /// <summary>
        /// Plain accessor for the test round-trip time field.
        /// </summary>
        public virtual int getTestRoundTripTime() {
            return __testRoundTripTime;
        }

        /// <summary>
        /// Hands out the stored test callback as it is.
        /// </summary>
        public virtual IFunction1 getTestReceivedRtpBuffer() {
            return this._testReceivedRtpBuffer;
        }

        public virtual IFunction1 getTestSendingRtpBuffer() {
            return this._testSendingRtpBuffer;
        }
    }
}
