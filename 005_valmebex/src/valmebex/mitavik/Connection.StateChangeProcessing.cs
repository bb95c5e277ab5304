/*
 * Reacts to state changes from the connection's ICE gatherers, ICE transports, DTLS transports,
 * SRTP listeners, reliable data transports and data channels, and maps each one onto the
 * connection's own state machine. Most handlers take _connectionLock, read the connection state,
 * and then either move setup forward or call shutdownOnFailure with an Error and the transport
 * type and id. Lookup tables such as __gatherers, __streamsForDtlsTransport,
 * __coreTransportsForGatherer and __streamsForIceTransport tie each transport to its streams.
 * Scheduled callbacks on __scheduler handle the connect timeout, the check that all gatherers are
 * down during shutdown, and the bandwidth and REMB timers of RTP transports.
 */
using System;
using valmebex.mitavik;
using java.lang;
using java.util;

namespace valmebex.mitavik
{
    public partial class Connection : ConnectionBase
    {
        /// <summary>
        /// Thin wrapper that hands the final state and its error straight to setState, with no lock
        /// or state check of its own.
        /// </summary>
        private void finalise(ConnectionState state, Error error)
        {
            setState(state, error);
        }
        /// <summary>
        /// Scheduler callback for the connect deadline. It takes the lock so the state read and the
        /// shutdown cannot interleave with other handlers.
        /// </summary>
        private void establishConnectionTimeout(ScheduledItem item)
        {
            lock (_connectionLock)
            {
                // Check whether Connection has connectivity with peer.
                ConnectionState state = getState();
                // Only a connection still stuck before connectivity is failed. By the time this
                // item fires, the connection may have reached Running or begun shutting down, and
                // then nothing happens.
                if (state.equals(ConnectionState.Connecting) || state.equals(ConnectionState.UpdatingRemoteDescription))
                {
                    // Passes TransportType.Unset and an empty id because no single transport is to
                    // blame for the timeout.
                    shutdownOnFailure(new Error(ErrorCode.EstablishingMediaTransportsFailed, new java.lang.Exception("Could not establish connectivity with remote peer. Shutting down connection.")), TransportType.Unset, "");
                }
            }
        }
        /// <summary>
        /// Scheduler callback used during a graceful shutdown. It is queued from
        /// processGathererStateChange once a gatherer reports Closed while the connection is
        /// notifying its peer. When every gatherer is down, it clears core transports, closes
        /// streams and advances to the final state.
        /// </summary>
        private void verifyGatherersDown(ScheduledItem item)
        {
            lock (_connectionLock)
            {
                // Check to see if we need to continue verification
                ConnectionState state = getState();
                // If the connection has already reached Terminated or ShuttingDown, the pass does
                // nothing.
                if (!state.equals(ConnectionState.Terminated) && !state.equals(ConnectionState.ShuttingDown))
                {
                    // Starts true so that a null or empty gatherer table counts as all gatherers
                    // down and cleanup proceeds at once.
                    bool allGatherersDown = true;
                    if (__gatherers != null)
                    {
                        java.util.Iterator gatherersIter = HashMapExtensions.getKeys(__gatherers).iterator();
                        while (gatherersIter.hasNext())
                        {
                            string gc = (string)gatherersIter.next();
                            IceGatherer iceGatherer = (IceGatherer)HashMapExtensions.getItem(__gatherers).get(gc);
                            IceGatheringState iceState = iceGatherer.getState();
                            // A gatherer counts as down when it is Closed or Failed. While the
                            // connection is in TerminatingNotifyingPeer, every gatherer counts as
                            // down whatever its own state, so a terminate does not wait on
                            // gatherers.
                            if (iceState.Equals(IceGatheringState.Closed) || iceState.Equals(IceGatheringState.Failed) || state.equals(ConnectionState.TerminatingNotifyingPeer))
                            {
                                iceGatherer.removeOnLocalCandidate(new IceGatherer.LocalCandidate(delegate {
                                }));
                                iceGatherer.removeOnStateChange(new IceGatherer.StateChange(delegate (IceGatherer _)  {
                                }));
                            }
                            else
                            {
                                // A single gatherer that is still live is enough to skip the
                                // cleanup below for this pass.
                                allGatherersDown = false;
                            }
                        }
                    }
                    if (allGatherersDown)
                    {
                        // Both core transport collections and all streams are released only after
                        // every gatherer is down, so no gatherer is left pushing into a transport
                        // that has been torn down.
                        __primaryCoreTransports.clear();
                        __secondaryCoreTransports.clear();
                        foreach (Stream stream in (@Stream[])__streams.getValues())
                        {
                            stream.close();
                        }
                        // The notifying-peer state picks the final state:
                        // ShuttingDownNotifyingPeer becomes ShuttingDown and
                        // TerminatingNotifyingPeer becomes Terminated. The state is re-read here
                        // rather than reusing the local copy from the top of the method.
                        if (getState().equals(ConnectionState.ShuttingDownNotifyingPeer))
                        {
                            setState(ConnectionState.ShuttingDown);
                        }
                        else if (getState().equals(ConnectionState.TerminatingNotifyingPeer))
                        {
                            setState(ConnectionState.Terminated);
                        }
                        __log.debug("Connection shut down.");
                    }
                }
            }
        }
        /// <summary>
        /// Adds or removes the per-transport scheduled items that collect and process bandwidth
        /// statistics, plus the REMB dispatch item for video, to match the stream's bandwidth
        /// adaptation policy. Stream types other than Video and Audio are ignored.
        /// </summary>
        private void processBandwidthAdaptationPolicyChanged(Stream stream)
        {
            lock (_connectionLock)
            {
                // The two notifying-peer states count as failing. In those states the timers are
                // always removed, even when the policy is RtpLayer.
                bool connectionIsFailing = getState().equals(ConnectionState.ShuttingDownNotifyingPeer) || getState().equals(ConnectionState.TerminatingNotifyingPeer);
                // Any other state, such as Connecting or Terminated, leaves the scheduler
                // untouched.
                if (getState().equals(ConnectionState.Running) || connectionIsFailing)
                {
                    if (stream.getType().equals(StreamType.Video))
                    {
                        VideoStream videoStream = (VideoStream)stream;
                        RtpTransport VideoStreamsTransport = videoStream.getRtpTransport();
                        // Example: a video stream with policy RtpLayer on a Running connection
                        // gets enableRemb true. The same stream during ShuttingDownNotifyingPeer
                        // gets false and falls into the removal branch.
                        bool enableRemb = videoStream.getBandwidthAdaptationPolicy().equals(BandwidthAdaptationPolicy.RtpLayer) && !connectionIsFailing;
                        if (VideoStreamsTransport != null && enableRemb)
                        {
                            // REMB dispatch is scheduled only when the stream has REMB enabled.
                            // The two statistics items below are scheduled whenever the policy is
                            // RtpLayer.
                            if (videoStream.getRembEnabled())
                            {
                                ScheduledItem _dispatchRembSI = VideoStreamsTransport._dispatchRembSI;
                                __scheduler.add(_dispatchRembSI);
                            }

                            // The same local variable is reused for two different items. The
                            // process-stats item and the start-collecting item are each added to
                            // the scheduler separately.
                            ScheduledItem _processBandwidthStatsSI = VideoStreamsTransport._processBandwidthStatsSI;
                            __scheduler.add(_processBandwidthStatsSI);
                            _processBandwidthStatsSI = VideoStreamsTransport._startCollectingBWStatsSI;
                            __scheduler.add(_processBandwidthStatsSI);
                        }
                        else
                        {
                            // Removal covers all three items whether or not REMB was enabled, so a
                            // stream that turns REMB off also loses its dispatch item.
                            if (VideoStreamsTransport != null)
                            {
                                ScheduledItem _dispatchRembSI = VideoStreamsTransport._dispatchRembSI;
                                __scheduler.remove(_dispatchRembSI);


                                // Despite its name, _dispatchRembSI here holds the process-stats
                                // item and then the start-collecting item. It is only reused as a
                                // temporary variable.
                                _dispatchRembSI = VideoStreamsTransport._processBandwidthStatsSI;
                                __scheduler.remove(_dispatchRembSI);

                                _dispatchRembSI = VideoStreamsTransport._startCollectingBWStatsSI;
                                __scheduler.remove(_dispatchRembSI);
                            }
                        }
                    }
                    else if (stream.getType().equals(StreamType.Audio))
                    {
                        AudioStream audioStream = (AudioStream)stream;
                        RtpTransport AudioStreamsTransport = audioStream.getRtpTransport();
                        // Audio follows the video rule without REMB: only the two statistics items
                        // are added or removed.
                        bool enableBWStatsProcessing = audioStream.getBandwidthAdaptationPolicy().equals(BandwidthAdaptationPolicy.RtpLayer) && !connectionIsFailing;

                        if (AudioStreamsTransport != null && enableBWStatsProcessing)
                        {
                            ScheduledItem _processBandwidthStatsSI = AudioStreamsTransport._processBandwidthStatsSI;
                            __scheduler.add(_processBandwidthStatsSI);
                            _processBandwidthStatsSI = AudioStreamsTransport._startCollectingBWStatsSI;
                            __scheduler.add(_processBandwidthStatsSI);
                        }
                        else
                        {
                            if (AudioStreamsTransport != null)
                            {
                                // The local named _dispatchRembSI holds the audio transport's
                                // process-stats item. Audio has no REMB item to remove.
                                ScheduledItem _dispatchRembSI = AudioStreamsTransport._processBandwidthStatsSI;
                                __scheduler.remove(_dispatchRembSI);

                                _dispatchRembSI = AudioStreamsTransport._startCollectingBWStatsSI;
                                __scheduler.remove(_dispatchRembSI);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scheduler callback that logs round-trip time for each stream's ICE transports. It runs
        /// without _connectionLock and reads a snapshot array of the streams.
        /// </summary>
        private void logRTT(ScheduledItem item)
        {
            @Stream[] streams = (@Stream[])__streams.getValues();

            foreach (@Stream stream in streams)
            {
                // The boolean argument marks the RTP component as true and RTCP as false. Each is
                // logged only when the stream has that core transport, so a stream with no RTCP
                // core transport logs RTP only.
                CoreTransport rtpCT = stream.getCoreTransportRtp();
                if (rtpCT != null)
                    logIceTransportRtt(rtpCT.getIceTransport(), stream.getType(), true);

                CoreTransport rtcpCT = stream.getCoreTransportRtcp();
                if (rtcpCT != null)
                    logIceTransportRtt(rtcpCT.getIceTransport(), stream.getType(), false);
            }
        }
        /// <summary>
        /// Handles DTLS state changes. On Connected it starts the next layer for every stream bound
        /// to this DTLS transport: SCTP for data streams, SRTP-keyed RTP for audio and video. On
        /// Failed or Closed it either continues a planned teardown or fails the whole connection.
        /// </summary>
        private void processDtlsTransportStateChange(DtlsTransport transport)
        {
            lock (_connectionLock)
            {
                DtlsTransportState state = transport.getState();
                if (state.Equals(DtlsTransportState.Connected))
                {
                    // A Connected event that arrives while the connection is terminating is
                    // ignored, so no transports are started during teardown.
                    if (!getIsTerminatingOrTerminated())
                    {
                        Holder strms = new Holder(null);
                        ArrayList streams = new ArrayList();
                        // tryGetValue fills the Holder. The streams list is read from it even when
                        // the lookup fails, but it is used only when val is true.
                        bool val = HashMapExtensions.tryGetValue(__streamsForDtlsTransport, transport.getId(), strms);
                        streams = (ArrayList)strms.getValue();
                        if (val)
                        {
                            __log.debug(StringExtensions.format("Dtls transport {0} connected. Starting remaining transports on associated streams.", new string[] {transport.getId()}));
                            java.util.Iterator streamsIter = streams.iterator();
                            while (streamsIter.hasNext())
                            {
                                Stream stream = (Stream)streamsIter.next();
                                if (stream.getType().Equals(StreamType.Application))
                                {
                                    SctpTransport sct = ((DataStream)stream).getSctpTransport();

                                    // A data stream without an SCTP transport cannot carry data,
                                    // so the whole connection is shut down with NoSctpTransport.
                                    if (sct == null)
                                    {
                                        Error sctpError = new Error(ErrorCode.NoSctpTransport, new java.lang.Exception("Data stream does not have Sctp Transport assigned."));
                                        shutdownOnFailure(sctpError, TransportType.DtlsTransport, transport.getId());
                                    }
                                    else {
                                        // Start the transport.
                                        sct.start();
                                    }

                                }
                                else if (stream.getType().Equals(StreamType.Video) || stream.getType().Equals(StreamType.Audio))
                                {
                                    CoreTransport rtcpCT = stream.getCoreTransportRtcp();
                                    CoreTransport rtpCT = stream.getCoreTransportRtp();
                                    DtlsTransport rtpDTLS = rtpCT != null ? rtpCT.getDtlsTransport() : null;
                                    DtlsTransport rtcpDTLS = rtcpCT != null ? rtcpCT.getDtlsTransport() : null;
                                    // RTP is keyed only when the stream has no RTCP core
                                    // transport, or when both its RTP and RTCP DTLS transports are
                                    // Connected. Example: with separate RTCP, the first DTLS to
                                    // connect finds the other still connecting and does nothing.
                                    // The second Connected event passes the check and starts the
                                    // RTP transport.
                                    if (stream.getCoreTransportRtcp() == null || ((rtpDTLS != null) && rtpDTLS.getState().Equals(DtlsTransportState.Connected) && (rtcpDTLS != null) && rtcpDTLS.getState().Equals(DtlsTransportState.Connected)))
                                    {
                                        // A selected SRTP protection profile of 0 means no profile
                                        // was agreed in the handshake, so media cannot be
                                        // protected and the connection fails.
                                        int srtpProfile = rtpDTLS.getSelectedSrtpProtectionProfile();
                                        if (srtpProfile == 0)
                                        {
                                            var dtlsHandshakeError = new Error(ErrorCode.NegotiatingMediaDevicesFailed, new java.lang.Exception(StringExtensions.format("DTLS-SRTP negotiation failed for {0} stream.", new string[] {stream.getType().toString()})));
                                            shutdownOnFailure(dtlsHandshakeError, TransportType.DtlsTransport, transport.getId());
                                        }
                                        else 
                                        {
                                            // The keys and salts are taken from the RTP DTLS
                                            // transport only, even when a separate RTCP DTLS
                                            // exists. Local values protect what is sent and remote
                                            // values protect what is received.
                                            DataBuffer send = rtpDTLS.getLocalKey();
                                            DataBuffer receive = rtpDTLS.getRemoteKey();

                                            DataBuffer sendSalt = rtpDTLS.getLocalSalt();
                                            DataBuffer receiveSalt = rtpDTLS.getRemoteSalt();
                                            startRtpTransport(stream, srtpProfile, send, sendSalt, receive, receiveSalt);
                                        }
                                    }
                                }
                                else {
                                    // Streams that are neither Application, Video nor Audio fail
                                    // the connection. They are reported under
                                    // ErrorCode.NoSctpTransport.
                                    Error streamTypeError = new Error (ErrorCode.NoSctpTransport, new java.lang.Exception (StringExtensions.format("Unsupported data stream type {0}.", new string[] { stream.getType ().toString() } )));
                                    shutdownOnFailure (streamTypeError, TransportType.DtlsTransport, transport.getId());
                                }
                            }
                        }
                    }
                }
                else if (state.Equals(DtlsTransportState.Failed) || state.Equals(DtlsTransportState.Closed)) 
                {
                    if (!getIsTerminatingOrTerminated ()) {
                        DtlsTransport dtlsTransport = transport;
                        // A DTLS transport flagged as expected to close is removed from
                        // __dtlsTransports and torn down through processDtlsTransportDown, without
                        // failing the connection.
                        if (dtlsTransport.getClosingShouldNotTriggerGlobalNonGracefulShutdown())
                        {
                            __log.debug(StringExtensions.format("DTLS transport {0} shut down expectedly. Proceeding with Ice Transport shutdown.", new string[] {transport.getId()}));
                            HashMapExtensions.remove(__dtlsTransports, transport.getId());
                            processDtlsTransportDown(transport);
                        }
                        else 
                        {
                            Error dtlsError = null;
                            // Failed reuses the transport's own error and logs its description. An
                            // unflagged Closed gets a new NegotiatingMediaDevicesFailed error
                            // instead.
                            if (state.Equals(DtlsTransportState.Failed))
                            {
                                dtlsError = transport.getError();
                                __log.error(StringExtensions.format("{0}. Connection {1} will shut down.", new string[] {dtlsError.getDescription(), getId()}));
                            }
                            else
                            {
                                string log = "Dtls Transport shut down unexpectedly. Connection will shut down.";
                                dtlsError = new Error(ErrorCode.NegotiatingMediaDevicesFailed, new java.lang.Exception(log));
                            }
                            shutdownOnFailure(dtlsError, TransportType.DtlsTransport, transport.getId());
                        }
                    }
                    else if (getState().Equals(ConnectionState.ShuttingDownNotifyingPeer) || getState().Equals(ConnectionState.TerminatingNotifyingPeer))
                    {
                        var st = state;
                        if (st.Equals(DtlsTransportState.Closed) || st.Equals(DtlsTransportState.Failed)) {
                            // While the connection is notifying its peer, a DTLS Closed or Failed
                            // is part of the planned teardown, so it is passed to
                            // processDtlsTransportDown.
                            processDtlsTransportDown(transport);
                        }
                    }
                    else if (getState().Equals(ConnectionState.Terminated) || getState().Equals(ConnectionState.ShuttingDown))
                    {
                        // We're already shutting down, so we got an unexpected state change to closed, remove this
                        // as a handler.
                        __log.debug(StringExtensions.format("Dtls transport reports being in {1} state, but Connection {0} is already closed.", new string[] {getId(), state.toString()}));
                        // Once the connection is fully closed, later DTLS events are only logged,
                        // and a removal of this connection's state-change handler is requested.
                        transport.removeOnStateChange(new DtlsTransportStateChangeHandler(this));
                    }
                }
            }
        }
        private void processActiveCandidatePairChange(IceTransport transport, IceCandidatePair p)
        {
        }
        /// <summary>
        /// Handles ICE transport state changes. It always refreshes the aggregate ICE connection
        /// state first, then handles Connected, Disconnected, Closed and Failed. Other states only
        /// cause the refresh.
        /// </summary>
        private void processIceTransportStateChange(IceTransport transport)
        {
            lock (_connectionLock)
            {
                                if (_verboseDebugMessages) {
                                    __log.debug(StringExtensions.format("Ice transport {0} state change to {1}", 
                                        transport.getId(), 
                                        transport.getState().toString()));
                                }
                IceTransportState st = transport.getState();
                // The refresh runs before the branches so that any work started below sees the
                // aggregate state that already includes this transport.
                updateIceConnectionsState();
                if (st.Equals(IceTransportState.Connected))
                {
                    // The dynamic value is a once-only marker per transport. The first Connected
                    // runs doYesProcessIceTransportConnected, and later Connected events, for
                    // example after a Disconnected, only log that connectivity came back.
                    if (transport.getDynamicValue("fm.mitavik.IceTransportAlreadyConnected") == null) {
                        transport.setDynamicValue("fm.mitavik.IceTransportAlreadyConnected", new java.lang.Object ());
                        doProcessIceTransportConnected(transport);
                    }
                    else
                    {
                        __log.debug(StringExtensions.format("Connectivity is now available with peer for connection {0}.", new string[] {getId()}));
                    }
                }
                else if (st.Equals(IceTransportState.Disconnected))
                {
                    doProcessIceTransportDisconnected(transport);
                }
                else if (st.Equals(IceTransportState.Closed))
                {
                    doProcessIceTransportClosed(transport);
                }
                else if (st.Equals(IceTransportState.Failed))
                {
                    // Failed always fails the whole connection with the ICE transport's own error.
                    // Unlike the DTLS handler, there is no check for a planned shutdown.
                    shutdownOnFailure(transport.getError(), TransportType.IceTransport, transport.getId());
                }
            }
        }
        /// <summary>
        /// Turns a newly gathered ICE candidate into one signalling Candidate for each stream
        /// served by each core transport bound to the gatherer. It then either raises the
        /// candidates to listeners or caches them.
        /// </summary>
        private void processNewLocalCandidate(IceGatherer gatherer, IceCandidate iceCandidate)
        {
            // Candidates are collected under the lock, but raised only after the lock is released,
            // so listener callbacks never run while holding _connectionLock.
            bool raiseEvents = false;
            ArrayList candidates = new ArrayList();
            lock (_connectionLock)
            {
                // Candidates are dropped during any shutdown or terminate state, and also in
                // BeforeRtpTransportCreation.
                if (!getState().Equals(ConnectionState.Terminated) && !getState().Equals(ConnectionState.TerminatingNotifyingPeer) && !getState().Equals(ConnectionState.ShuttingDown) && !getState().Equals(ConnectionState.ShuttingDownNotifyingPeer) && !getState().Equals(ConnectionState.BeforeRtpTransportCreation))
                {
                    ArrayList trans = new ArrayList();
                    Holder cpTransports = new Holder(null);
                    bool found = HashMapExtensions.tryGetValue(__coreTransportsForGatherer, (string)gatherer.getId(), cpTransports);
                    trans = (ArrayList)cpTransports.getValue();
                    if (found)
                    {
                        java.util.Iterator transIter = trans.iterator();
                        while (transIter.hasNext())
                        {
                            CoreTransport ct = (CoreTransport)transIter.next();
                            IceTransport iceTransport = ct.getIceTransport();
                            ArrayList streams = new ArrayList();
                            Holder cpStreams = new Holder(null);
                            bool isFound = HashMapExtensions.tryGetValue(__streamsForIceTransport, (string)iceTransport.getId(), cpStreams);
                            streams = (ArrayList)cpStreams.getValue();
                            if (isFound)
                            {
                                // The component number is 1 for an RTP ICE component and 2
                                // otherwise. Together with the stream index it is passed to
                                // toCandidate.
                                int rtpPort = ct.getIceTransport().getComponent().equals(IceComponent.Rtp) ? 1 : 2;
                                java.util.Iterator streamsIter = streams.iterator();
                                while (streamsIter.hasNext())
                                {
                                    Stream s = (Stream)streamsIter.next();
                                    // Example: if one gatherer's core transport maps to an ICE
                                    // transport shared by two streams with indexes 0 and 1, one
                                    // gathered candidate becomes two Candidates. Each is stored on
                                    // its stream and marked as not yet dispatched.
                                    Candidate lc = iceCandidate.toCandidate(rtpPort, s.getIndex());
                                    lc.setDispatched(false);
                                    candidates.add(lc);
                                    s.addLocalCandidate(lc);
                                }
                            }
                        }
                    }
                    // Candidates are raised right away only with trickle ICE in Running or
                    // Connecting. Otherwise they are added to __cachedLocalCandidates.
                    if ((getState().Equals(ConnectionState.Running) || getState().Equals(ConnectionState.Connecting)) && getUseTrickleIce())
                    {
                        raiseEvents = true;
                    }
                    else
                    {
                        ArrayListExtensions.addRange(__cachedLocalCandidates, candidates);
                    }
                }
            }
            if (raiseEvents)
            {
                var iter = candidates.iterator();
                while (iter.hasNext())
                {
                    Candidate c = (Candidate)iter.next();
                    raiseLocalCandidate(c);
                }
            }
        }
        /// <summary>
        /// Handles gatherer state changes. Terminal states fail the connection when it is active,
        /// or finish a graceful gatherer teardown when it is shutting down. Gathering starts the
        /// related RTCP gatherer. Every path ends by updating the aggregate gathering state.
        /// </summary>
        private void processGathererStateChange(IceGatherer gatherer)
        {
            lock (_connectionLock)
            {
                // A null gatherer is treated as Failed.
                IceGatheringState state = (object)gatherer != null ? gatherer.getState() : IceGatheringState.Failed;
                if (state.Equals(IceGatheringState.Failed) || state.Equals(IceGatheringState.Closed) || state.Equals(IceGatheringState.Gathered))
                {
                    // Failure handling applies only while the connection is not shutting down or
                    // terminating and the gatherer is not flagged as expected to close. Closed and
                    // Gathered both take the non-Failed branch here and shut the connection down.
                    if (!getState().Equals(ConnectionState.ShuttingDown) && !getState().Equals(ConnectionState.Terminated) && !getState().Equals(ConnectionState.TerminatingNotifyingPeer) && !getState().Equals(ConnectionState.ShuttingDownNotifyingPeer) && !gatherer.getClosingShouldNotTriggerGlobalNonGracefulShutdown())
                    {
                        string log = "";
                        if (state.Equals(IceGatheringState.Failed))
                        {
                            log = StringExtensions.format("Connection {0}: Gatherer {1} error {2}", 
                                getId(), gatherer.getId(), gatherer.getError() == null ? "Generic gatherer error.": gatherer.getError().getDescription());
                            __log.error(log);
                            // Uses the gatherer's own error when it has one. Otherwise it wraps
                            // the logged message in a NegotiatingMediaDevicesFailed error, so
                            // shutdownOnFailure always receives an Error.
                            Error gathererError = gatherer.getError() != null ? gatherer.getError() : new Error(ErrorCode.NegotiatingMediaDevicesFailed, new java.lang.Exception(log));
                            shutdownOnFailure(gathererError, TransportType.Gatherer, gatherer.getId());
                        }
                        else
                        {
                            log = StringExtensions.format("Connection {0}: Gatherer {1} shut down unexpectedly. Connection will shut down.", 
                                getId(), gatherer.getId());
                            Error error = new Error(ErrorCode.NegotiatingMediaDevicesFailed, new java.lang.Exception(log));
                            shutdownOnFailure(error, TransportType.Gatherer, gatherer.getId());
                        }
                    }
                    else
                    {
                        // Connection is already shut down or closing
                        if (gatherer.getClosingShouldNotTriggerGlobalNonGracefulShutdown())
                        {
                            // We are shutting down.
                            var state1 = state;
                            // A flagged gatherer is dropped from __gatherers only once it is
                            // Closed or Failed. A Gathered report from it is left alone apart from
                            // the gathering-state update.
                            if (state1.Equals(IceGatheringState.Closed) || state1.Equals(IceGatheringState.Failed))
                            {
                                HashMapExtensions.remove(__gatherers, gatherer.getId());
                                //Close evented listeners because we are done with it
                                gatherer.removeOnStateChange(new IceGatherer.StateChange(delegate (IceGatherer _)  {
                                }));

                                gatherer.removeOnLocalCandidate(new IceGatherer.LocalCandidate(delegate {
                                }));
                                __log.debug(StringExtensions.format("Gatherer {0} shut down gracefully.", new string[] {gatherer.getId()}));
                            }
                        }
                        else
                        {
                            // An unflagged gatherer that closes while the connection notifies its
                            // peer triggers a verifyGatherersDown pass, which finishes the
                            // shutdown once no gatherer is live.
                            if (getState().Equals(ConnectionState.ShuttingDownNotifyingPeer) || getState().Equals(ConnectionState.TerminatingNotifyingPeer))
                            {
                                var state1 = state;
                                if (state1.Equals(IceGatheringState.Closed))
                                {
                                    __log.debug(StringExtensions.format("Gatherer {0} shut down gracefully.", new string[] {gatherer.getId()}));
                                    // A new scheduled item is created and stored in
                                    // __verifyGatherersDownScheduledItem for each Closed report,
                                    // replacing the previous reference.
                                    __verifyGatherersDownScheduledItem = new ScheduledItem (new VerifyGatherersDownAction(this), 1,
                                        ScheduledItem.getUnset(),
                                        ScheduledItem.getUnset(),
                                        1 );
                                    __scheduler.add(__verifyGatherersDownScheduledItem);
                                }
                            }
                            else
                            {
                                if (getState().Equals(ConnectionState.Terminated) || getState().Equals(ConnectionState.ShuttingDown))
                                {
                                    // We're already shutting down, so we got an unexpected state change to closed, remove this
                                    // as a handler.
                                    __log.debug(StringExtensions.format("Gatherer reports being in {1} state, but Connection {0} is already closed.", new string[] {getId(), state.toString()}));
                                    gatherer.removeOnStateChange(new IceGatherer.StateChange(delegate (IceGatherer _)  {
                                    }));
                                    gatherer.removeOnLocalCandidate(new IceGatherer.LocalCandidate(delegate {
                                    }));
                                }
                            }
                        }
                    }
                    updateConnectionGatheringState();
                }
                else if (state.Equals(IceGatheringState.Gathering))
                {
                    // RTCP gathering is chained after RTP: the related RTCP gatherer is started
                    // only once this gatherer reports Gathering.
                    IceGatherer rtcp = gatherer.getRelatedRtcpGatherer();
                    if (rtcp != null)
                    {
                        rtcp.start();
                    }
                    updateConnectionGatheringState();
                }
                else
                {
                    updateConnectionGatheringState();
                }
            }
        }
        /// <summary>
        /// Handles SRTP listener state changes. Started is treated as the top transport being
        /// connected, and Stopped tears the listener down. Only the state check is done under the
        /// lock; the follow-up calls run outside it.
        /// </summary>
        private void processSrtpListenerStateChange(SrtpListener transport)
        {
            // The state is read before the lock. A null listener maps to Failed and then returns
            // at the null check below.
            MediaTransportState mts = transport != null ? transport.getState() : MediaTransportState.Failed;

            lock (_connectionLock) {
                // ShuttingDownNotifyingPeer is not in this list, so Started and Stopped are still
                // handled during that state.
                if (getState ().Equals (ConnectionState.ShuttingDown) || getState ().Equals (ConnectionState.TerminatingNotifyingPeer) || getState ().Equals (ConnectionState.Terminated) || transport == null) {
                    return;
                }
            }

            if (mts.Equals(MediaTransportState.Started))
            {
                processTopTransportConnected();
            }
            else if (mts.Equals(MediaTransportState.Stopped))
            {
                processRtpListenerDown(transport);
            }
        }
        /// <summary>
        /// Forwards the transport to doProcessMediaTransportStateChange with no lock or state check
        /// of its own.
        /// </summary>
        private void processMediaTransportStateChange(GardaRaTransport transport)
        {
            doProcessMediaTransportStateChange(transport);
        }
        /// <summary>
        /// Handles reliable data transport state changes. Failed, Closing and Closed fail an active
        /// connection. While the peer is being notified during a shutdown, a Closed transport is
        /// torn down instead. New, Opening and Connected cause no action here.
        /// </summary>
        private void processReliableDataTransportStateChange(ReliableTransport transport)
        {
            ReliableTransportState state = transport.getState();
            lock (_connectionLock)
            {
                // Events are ignored once the connection is in ShuttingDown,
                // TerminatingNotifyingPeer or Terminated.
                if (!(getState().Equals(ConnectionState.ShuttingDown) || getState().Equals(ConnectionState.TerminatingNotifyingPeer) || getState().Equals(ConnectionState.Terminated)))
                {
                    if (!(state.Equals(ReliableTransportState.New) || state.Equals(ReliableTransportState.Opening) || state.Equals(ReliableTransportState.Connected)))
                    {
                        var st1 = state;
                        if (st1.Equals(ReliableTransportState.Failed) || st1.Equals(ReliableTransportState.Closing) || st1.Equals(ReliableTransportState.Closed))
                        {
                            // With those states already excluded, this branch covers every state
                            // except ShuttingDownNotifyingPeer. There, Failed, Closing or Closed
                            // fails the connection.
                            if (!(getState().Equals(ConnectionState.ShuttingDownNotifyingPeer) || getState().Equals(ConnectionState.ShuttingDown)))
                            {
                                Error reliableDataError = null;
                                if (state.Equals(ReliableTransportState.Failed))
                                {
                                    // Failed uses the transport's own error, which may be null.
                                    // The log line then omits the description, and
                                    // shutdownOnFailure receives that null error as is.
                                    reliableDataError = transport.getError();
                                    if (reliableDataError != null)
                                    {
                                        __log.error(StringExtensions.format("{0}. Connection {1} will shut down.", new string[] {reliableDataError.getDescription(), getId()}));
                                    }
                                    else
                                    {
                                        __log.error(StringExtensions.format("Connection {0} will shut down.", new string[] {getId()}));
                                    }
                                }
                                else
                                {
                                    string log = "Reliable Transport shut down unexpectedly. Connection will shut down.";
                                    reliableDataError = new Error(ErrorCode.NegotiatingMediaDevicesFailed, new java.lang.Exception(log));
                                }
                                shutdownOnFailure(reliableDataError, TransportType.ReliableDataTransport, transport.getId());
                            }
                            else if (getState().Equals(ConnectionState.ShuttingDownNotifyingPeer) || getState().Equals(ConnectionState.TerminatingNotifyingPeer))
                            {
                                var st = state;
                                // During ShuttingDownNotifyingPeer only Closed is passed on for
                                // teardown. Failed and Closing are not acted on.
                                if (st.Equals(ReliableTransportState.Closed)) {
                                    processReliableDataTransportDown(transport);
                                }
                            }
                            else if (getState().Equals(ConnectionState.Terminated) || getState().Equals(ConnectionState.ShuttingDown))
                            {
                                // We're already shutting down, so we got an unexpected state change to closed, remove this
                                // as a handler.
                                __log.debug(StringExtensions.format("ReliableData transport reports being in {1} state, but Connection {0} is already closed.", new string[] {getId(), state.toString()}));
                                transport.removeOnStateChange(new ReliableDataTransportStateChangeHandler(this));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Handles data channel state changes. Connected counts as the top transport being
        /// connected. New, Connecting and Closed each request removal of this connection's channel
        /// state-change handler. A null channel is read as Closed.
        /// </summary>
        private void processReliableDataChannelStateChange(DataChannel channel)
        {
            DataChannelState st = channel != null ? channel.getState() : DataChannelState.Closed;
            if (st.Equals(DataChannelState.Connected))
            {
                // Connected returns right after processTopTransportConnected, so no handler
                // removal is requested for a connected channel.
                processTopTransportConnected();
                return;
            }
            else if (st.Equals(DataChannelState.Connecting))
            {
                channel.removeOnStateChange(new ReliableDataChannelStateChangeHandler1(this));
                return;
            }
            else if (st.Equals(DataChannelState.New))
            {
                channel.removeOnStateChange(new ReliableDataChannelStateChangeHandler1(this));
                return;
            }
            else if (st.Equals(DataChannelState.Closed))
            {
                channel.removeOnStateChange(new ReliableDataChannelStateChangeHandler1(this));
                return;

            }
        }
    }
}
