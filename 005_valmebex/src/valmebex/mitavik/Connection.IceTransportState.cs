/*
 * Drives the transport side of a connection: it builds stream transports and starts gathering on
 * the primary core transports. It applies local and remote session descriptions and begins
 * connecting once both exist. It reacts to ICE, DTLS and media transport events by starting DTLS
 * or SRTP, stopping transports or calling shutdownOnFailure. Per-transport lookups go through
 * HashMaps keyed by transport ID, which these methods read and prune as transports come and go.
 * The states of all gatherers and all ICE transports are folded into one connection-level
 * gathering state and one ICE connection state. Several methods take _connectionLock, and others
 * run without it.
 */
using System;
using System.Linq;
using valmebex.mitavik.sdp;
using java.lang;
using java.util;


namespace valmebex.mitavik 
{
    public partial class Connection : ConnectionBase
    {
        /// <summary>
        /// Nothing is logged for a null transport. The stream label falls back to "Undefined" for
        /// types other than Audio, Application and Video.
        /// </summary>
        private void logIceTransportRtt(IceTransport iceTransport, StreamType type, bool primary)
        {
            // The flag is turned into 1 or 0 only to pick the "primary" or "secondary" label
            // below.
            int priInt = primary ? 1 : 0;
            if (iceTransport != null)
            {
                int inboundRtt = iceTransport.getSmoothedRoundTripTime();
                var iceTransportId = iceTransport.getId();
                var priStatus = (priInt == 0) ? "secondary" : "primary";
                var typeStatus = (Global.equals(type, StreamType.Audio)) ? "Audio" : ((Global.equals(type, StreamType.Application)) ? "Data" : ((Global.equals(type, StreamType.Video)) ? "Video" : "Undefined"));

                // A smoothed round trip time of -1 skips both log lines, so the relay round trip
                // time is only read and logged when this value is not -1.
                if (inboundRtt != -1)
                {
                    __log.debug(StringExtensions.format("Round Trip Time on the {3} IceTransport {0} for {2} stream is {1} ms.", iceTransportId, IntegerExtensions.toString(java.lang.Integer.valueOf(inboundRtt)), typeStatus, priStatus));
                    int inboundRelayRtt = iceTransport.getSmoothedRelayServerRoundTripTime();
                    // A -1 from the relay reading suppresses just the relay line; the transport
                    // line above has already been written.
                    if (inboundRelayRtt != -1)
                    {
                        __log.debug(StringExtensions.format("Round Trip Time to the relay server on the {3} IceTransport {0} for {2} stream is {1} ms.", iceTransportId, IntegerExtensions.toString(java.lang.Integer.valueOf(inboundRelayRtt)), typeStatus, priStatus));
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the stream transports were built and gathering started on every
        /// primary core transport. Returns false after the first failure that happens outside
        /// Closed and Closing. The whole sequence holds _connectionLock, so no other method locking
        /// it runs between building and gathering.
        /// </summary>
        private bool initialiseInternalTransports()
        {
            lock (_connectionLock)
            {
                // initialise stream transports
                Error error = buildStreamTransports();
                if (error != null)
                {
                    // If the build fails while Closed or Closing, the method does not return here
                    // and goes on to start gathering on the primary core transports.
                    if (!Global.equals(getState(), ConnectionState.Closed) && !Global.equals(getState(), ConnectionState.Closing))
                    {
                        // The log and the move to Failed happen only if the transition to Failing
                        // succeeds, and false is returned either way. In Closed or Closing the error is
                        // not acted on here.
                        if (setState(ConnectionState.Failing, error))
                        {
                            __log.error(StringExtensions.format("Connection: internal transports could not be initialised: {0}", error.getDescription()));
                            setState(ConnectionState.Failed);
                        }
                        return false;
                    }
                }

                // start gathering on core transports
                java.util.Iterator iteratorGatherTransports = __primaryCoreTransports.iterator();
                // Gathering is started in iteration order and stops at the first failing transport
                // outside Closed or Closing, so transports after it are never asked to gather. In
                // Closed or Closing a failure is skipped and the loop continues.
                while (iteratorGatherTransports.hasNext())
                {
                    CoreTransport cTransport = (CoreTransport)iteratorGatherTransports.next();
                    error = commenceGathering(cTransport);
                    if (error != null)
                    {
                        if (!Global.equals(getState(), ConnectionState.Closed) && !Global.equals(getState(), ConnectionState.Closing))
                        {
                            if (setState(ConnectionState.Failing, error))
                            {
                                __log.error(StringExtensions.format("Cannot start gathering: {0}", error.getDescription()));
                                setState(ConnectionState.Failed);
                            }
                            return false;
                        }
                    }
                }

                // Also reached when every error happened in Closed or Closing, so true does not by
                // itself mean that all transports were built and gathering.
                return true;
            }
        }

        /// <summary>
        /// Detaches and stops the DTLS transports of every stream whose getUseDtls is false, and
        /// leaves streams that use DTLS untouched.
        /// </summary>
        private void verifyDtlsStillNeeded()
        {
            lock(_connectionLock)
            {
                // Transports are collected first and stopped only after all streams are scanned,
                // so removeDtlsTransport has been called on every affected core transport before
                // any DTLS transport is stopped.
                var dtlsToRemove = new java.util.ArrayList();
                Stream[] streams = getStreams();
                for (int i = 0; i < streams.Length; i++)
                {
                    Stream s = streams[i];
                    if (!s.getUseDtls())
                    {
                        // Any stream type other than Audio or Video is labelled Data in this
                        // message.
                        __log.debug(StringExtensions.format("Dtls encryption is not supported for stream {0} of type {1}. Dtls transport will be disabled.",
                            s.getId(), (Global.equals(s.getType(), StreamType.Audio)) ? "Audio" : ((Global.equals(s.getType(), StreamType.Video)) ? "Video" : "Data")));

                        CoreTransport coreTransportRtp = s.getCoreTransportRtp();
                        CoreTransport coreTransportRtcp = s.getCoreTransportRtcp();
                        if (coreTransportRtp != null)
                        {
                            DtlsTransport dtlsTransport = coreTransportRtp.getDtlsTransport();
                            if (dtlsTransport != null)
                            {
                                dtlsToRemove.add(dtlsTransport);
                            }
                            // Called even when getDtlsTransport returned null, so the core
                            // transport is told to drop DTLS in either case.
                            coreTransportRtp.removeDtlsTransport();
                        }
                        if (coreTransportRtcp != null)
                        {
                            DtlsTransport dtlsTransport = coreTransportRtcp.getDtlsTransport();
                            if (dtlsTransport != null)
                            {
                                dtlsToRemove.add(dtlsTransport);
                            }
                            coreTransportRtcp.removeDtlsTransport();
                        }
                    }
                }

                // shutdown dtls
                java.util.Iterator iteratorDtlsTransports = dtlsToRemove.iterator();
                while (iteratorDtlsTransports.hasNext())
                {
                    DtlsTransport transport = (DtlsTransport)iteratorDtlsTransports.next();
                    __streamsForDtlsTransport.remove(transport.getId());
                    // The flag is set before stop, so it is already in place when the transport
                    // goes down.
                    transport.setClosingShouldNotTriggerGlobalNonGracefulShutdown(true);
                    transport.removeOnStateChange(new DtlsTransportStateChangeAction(this));
                    transport.disableInnerTransport();
                    transport.stop();
                }
            }
        }

        /// <summary>
        /// Stores a local description unconditionally and a remote one only if its session ID
        /// matches the current remote one and its version is higher. When either is stored and both
        /// sides are present, header extensions are updated and connecting begins.
        /// </summary>
        private void setDescription(SessionDescription description, bool local)
        {
            // doRenegotiation is nonzero exactly when the description is local, and it has no
            // other effect.
            int doRenegotiation = local ? 1 : 0;
            bool descriptionChanged = false;
            if (doRenegotiation != 0)
            {
                __oldLocalDescription = __localDescription;
                __localDescription = description;
                descriptionChanged = true;
            }
            else
            {
                // -1 marks an absent value: no earlier remote description, or a new description
                // with no SDP message.
                long oldSessionId = (__remoteDescription != null) ? __remoteDescription.getSessionId() : -1L;
                long newSessionId = (description.getSdpMessage() != null) ? description.getSessionId() : -1L;
                long newSessionVersion = (description.getSdpMessage() != null) ? description.getSessionVersion() : -1L;
                // With no earlier remote description the old ID is -1, so the ID check is skipped
                // and the first remote description goes straight to the version test.
                long oldSessionVersion = (__remoteDescription != null) ? __remoteDescription.getSessionVersion() : -1L;

                // check that the Ids are the same
                if (oldSessionId != -1L && oldSessionId != newSessionId)
                {
                    // An ID mismatch only logs. The stored remote description is kept and
                    // descriptionChanged stays false, so connecting is not started by this call.
                    __log.error("SDP session ID changed in remote description. Cannot renegotiate.");
                }
                else
                {
                    // Example: a stored remote at version 3 and a new one at version 4 is
                    // accepted, while a resent version 3 or an older 2 is discarded. A first
                    // remote description with no SDP message gets version -1, which is not above
                    // -1, so it is discarded.
                    if (newSessionVersion > oldSessionVersion)
                    {
                        __remoteDescription = description;
                        descriptionChanged = true;
                    }
                    else
                    {
                        __log.debug(StringExtensions.format("Received SDP message with Id {0} and version {1}, but existing remote description has version {2}. Discarding stale received description.",
                            LongExtensions.toString(java.lang.Long.valueOf(newSessionId)), LongExtensions.toString(java.lang.Long.valueOf(newSessionVersion)), LongExtensions.toString(java.lang.Long.valueOf(oldSessionVersion))));
                    }
                }
            }

            // start trying to connect if ready
            if (descriptionChanged && __localDescription != null && getRemoteDescription() != null)
            {
                // Runs only when this call stored a description, so a discarded remote description
                // does not restart connecting. A local description is always stored, so setting
                // one again re-runs both steps each time.
                updateRtpHeaderExtensions();
                beginConnectingToPeer();
            }
        }

        /// <summary>
        /// Handles a DTLS transport that has gone down: it unhooks the state handler, drops the
        /// transport's stream and core transport mappings and stops the ICE transport under that
        /// core transport.
        /// </summary>
        private void processDtlsTransportDown(DtlsTransport transport)
        {
            transport.removeOnStateChange(new ProcessDtlsTransportStateChangeDelegate(this));

            __streamsForDtlsTransport.remove(transport.getId());

            // shutdown ICE transport
            try
            {
                IceTransport iceTransport = null;
                CoreTransport coreTransport = null;
                Holder result = new Holder(null);
                // If no core transport is mapped to this DTLS ID, or its ICE transport is null,
                // nothing is stopped and no error is raised.
                if(HashMapExtensions.tryGetValue(__coreTransportForDtlsTransport, transport.getId(), result))
                {
                    coreTransport = (CoreTransport)result.getValue();
                    __coreTransportForDtlsTransport.remove(transport.getId());
                    if (coreTransport != null) 
                        iceTransport = coreTransport.getIceTransport();
                }
                if (iceTransport != null)
                {
                    __log.debug(StringExtensions.format("Shutting down Ice Transport {0} for connection {1}.",iceTransport.getId(), getId()));
                    iceTransport.stop();
                }
            }
            catch (java.lang.Exception e)
            {
                // An exception from the lookup or from stop becomes a connection-wide shutdown
                // with ErrorCode.stt, tagged with this DTLS transport's ID.
                __log.debug(StringExtensions.format("No Ice transport found for a core transport while shutting down. Will attempt to close all remaining inner transports.",new object[0]), e);
                shutdownOnFailure(new Error(ErrorCode.stt, e), TransportType.DtlsTransport, transport.getId());
            }
        }

        /// <summary>
        /// Folds the states of every gatherer in __gatherers into one connection gathering state
        /// through setGatheringState.
        /// </summary>
        private void updateConnectionGatheringState()
        {
            int hasNew = 0;
            int allCompleted = 1;
            int allClosed = 1;
            int allNew = 1;
            java.util.Iterator i = HashMapExtensions.getValues(__gatherers).iterator();
            while (i.hasNext())
            {
                IceGatherer gatherer = (IceGatherer)i.next();
                if (Global.equals(gatherer.getState(), IceGatheringState.New))
                {
                    allCompleted = 0;
                    allClosed = 0;
                } 
                else if (Global.equals(gatherer.getState(), IceGatheringState.Gathering))
                {
                    allNew = 0;
                    // A Gathering gatherer is what sets hasNew, and hasNew then gives the
                    // Gathering result. Example: one gatherer in New and one in Gathering clears
                    // allNew and sets hasNew, so the result is Gathering.
                    hasNew = 1;
                    allCompleted = 0;
                    allClosed = 0;
                }
                else if (Global.equals(gatherer.getState(), IceGatheringState.Complete))
                {
                    allNew = 0;
                    allClosed = 0;
                }
                else if (Global.equals(gatherer.getState(), IceGatheringState.Closing) || Global.equals(gatherer.getState(), IceGatheringState.Closed) || Global.equals(gatherer.getState(), IceGatheringState.Failed))
                {
                    allNew = 0;
                }
            }
            // Branches are tested in this order. With no gatherers every flag stays set and allNew
            // wins, giving New. Gatherers in Closing, Closed or Failed count as both completed and closed:
            // if all are in those states the result is Closed, while one Complete among them gives Complete. A
            // mix of New and Complete matches no branch and leaves the gathering state unchanged.
            if (allNew != 0)
            {
                setGatheringState(IceGatheringState.New);
            }
            else if (hasNew != 0)
            {
                setGatheringState(IceGatheringState.Gathering);
            }
            else if (allCompleted != 0 && allClosed == 0)
            {
                setGatheringState(IceGatheringState.Complete);
            }
            else if (allClosed != 0)
            {
                setGatheringState(IceGatheringState.Closed);
            }
        }

        /// <summary>
        /// Removes one value from the list stored under key. The key itself is removed once that
        /// list is empty or the stored value is null. An absent key changes nothing. Holding
        /// _connectionLock makes the lookup and both removals one step relative to other code
        /// taking that lock.
        /// </summary>
        private void removeFromDictionaryList<T>(HashMap dictionary, string key, T value)
        {
            lock (_connectionLock)
            {
                // remove from dictionary list
                java.util.ArrayList innerList = null;
                Holder result = new Holder(null);
                if (HashMapExtensions.tryGetValue(dictionary, key, result))
                {
                    innerList = (java.util.ArrayList)result.getValue();
                    if(innerList != null)
                        innerList.remove(value);
                    if (innerList == null || ArrayListExtensions.getCount(innerList) == 0)
                        dictionary.remove(key);
                }
            }
        }

        /// <summary>
        /// Takes _connectionLock and returns whatever doStopGatherer returns.
        /// </summary>
        private bool stopGatherer(IceGatherer gatherer)
        {
            lock (_connectionLock)
            {
                return doStopGatherer(gatherer);
            }
        }

        /// <summary>
        /// Folds the states of every ICE transport in __iceTransports into one ICE connection state
        /// through setIceConnectionState.
        /// </summary>
        private void updateIceConnectionsState()
        {
            int allNew = 1;
            int allCompleted = 1;
            int allClosed = 1;
            int hasDisconnected = 0;
            int hasConnected = 0;
            int hasFailed = 0;
            java.util.Iterator i = HashMapExtensions.getValues(__iceTransports).iterator();
            while (i.hasNext())
            {
                IceTransport transport = (IceTransport)i.next();
                if (Global.equals(transport.getState(), IceTransportState.New))
                {
                    allCompleted = 0;
                    allClosed = 0;
                }
                else if (Global.equals(transport.getState(), IceTransportState.Checking))
                {
                    allNew = 0;
                    allCompleted = 0;
                    allClosed = 0;
                    // A Checking transport is what sets hasConnected, which maps to the Checking
                    // result. Example: one Connected and one Checking transport clear allNew,
                    // allCompleted and allClosed and leave hasConnected set, so the result is
                    // Checking.
                    hasConnected = 1;
                }
                else if (Global.equals(transport.getState(), IceTransportState.Connected))
                {
                    allNew = 0;
                    allClosed = 0;
                }
                else if (Global.equals(transport.getState(), IceTransportState.Disconnected))
                {
                    allNew = 0;
                    allClosed = 0;
                    allCompleted = 0;
                    hasDisconnected = 1;
                }
                else if (Global.equals(transport.getState(), IceTransportState.Failed))
                {
                    allNew = 0;
                    allCompleted = 0;
                    allClosed = 0;
                    hasFailed = 1;
                }
                else if (Global.equals(transport.getState(), IceTransportState.Closed))
                {
                    allNew = 0;
                    // A Closed transport clears allCompleted. One Closed and one Connected
                    // transport therefore clear all three all-flags and set no has-flag, so that
                    // mix also leaves the state unchanged.
                    allCompleted = 0;
                }
            }

            // Branches are tested in this order. With no transports every flag stays set and the
            // result is New. All Connected gives Connected and all Closed gives Closed. Any Failed
            // transport outranks Checking and Disconnected ones. A mix of New and Connected
            // matches no branch and leaves the state unchanged.
            if (allNew != 0)
            {
                setIceConnectionState(IceConnectionState.New);
            }
            else if (allCompleted != 0)
            {
                setIceConnectionState(IceConnectionState.Connected);
            }
            else if (allClosed != 0)
            {
                setIceConnectionState(IceConnectionState.Closed);
            }
            else if (hasFailed != 0)
            {
                setIceConnectionState(IceConnectionState.Failed);
            }
            else if (hasConnected != 0)
            {
                setIceConnectionState(IceConnectionState.Checking);
            }
            else if (hasDisconnected != 0)
            {
                setIceConnectionState(IceConnectionState.Disconnected);
            }
        }

        /// <summary>
        /// Runs when an ICE transport connects. If its core transport carries a DTLS transport,
        /// DTLS is started with the remote parameters of the first mapped stream. Otherwise each
        /// mapped Audio or Video stream starts its RTP transport with SDES keys, and any other
        /// stream type shuts the connection down.
        /// </summary>
        private void doProcessIceTransportConnected(IceTransport transport)
        {
            CoreTransport coreTransport = null;
            string connectionFailureReason = null;
            TransportType connectionFailureTransportType = TransportType.Unset;
            // The default error code, replaced only when the DTLS start throws.
            ErrorCode ec = ErrorCode.ConnectionInternalError;
            DtlsTransport dtlsTransport = null;

            Holder res = new Holder(null);
            var exists = HashMapExtensions.tryGetValue(__coreTransportForIceTransport, transport.getId(), res);
            // The holder value is read whatever the lookup returned, but it is only used when
            // exists is true.
            coreTransport = (CoreTransport)res.getValue();
            if (exists)
            {
                dtlsTransport = coreTransport != null ? coreTransport.getDtlsTransport() : null;
            }

            // connect with DTLS, if applicable
            if (dtlsTransport != null)
            {
                java.util.ArrayList streams = null;
                DtlsParameters remoteDtlsParameters = null;
                Holder res2 = new Holder(null);
                var exists2 = HashMapExtensions.tryGetValue(__streamsForIceTransport, transport.getId(), res2);
                streams = (java.util.ArrayList)res2.getValue();
                // The remote DTLS parameters come from the first stream mapped to this ICE
                // transport. With no mapped streams, the failure keeps TransportType Unset and
                // ErrorCode ConnectionInternalError, so the shutdown below passes an empty transport ID.
                if (!exists2 || ArrayListExtensions.getCount(streams) < 1)
                {
                    connectionFailureReason = StringExtensions.format("Core transport cannot start because there are no streams associated with core transport.", new object[0]);
                }
                else
                {
                    remoteDtlsParameters = ((Stream)streams.get(0)).getRemoteDtlsParameters();
                    if (remoteDtlsParameters == null)
                    {
                        connectionFailureReason = StringExtensions.format("Remote DTLS parameters are not set for connection {0}. Connection will shut down.", getId());
                        connectionFailureTransportType = TransportType.DtlsTransport;
                    }
                }

                if (connectionFailureReason == null)
                {
                    try
                    {
                        dtlsTransport.start(remoteDtlsParameters);
                    }
                    catch (java.lang.Exception e)
                    {
                        // A start exception is reported as ConnectionTransportStartError and tied to this DTLS transport's
                        // ID.
                        ec = ErrorCode.ConnectionTransportStartError;
                        // The exception message is used as the reason, falling back to its
                        // ToString when the message is null.
                        connectionFailureReason = e.getMessage() ?? e.ToString();
                        connectionFailureTransportType = TransportType.DtlsTransport;
                    }
                }
            }
            else // start SRTP on streams
            {
                java.util.ArrayList streams2 = null;
                Holder results3 = new Holder(null);
                var exists2 = HashMapExtensions.tryGetValue(__streamsForIceTransport, transport.getId(), results3);
                streams2 = (java.util.ArrayList)results3.getValue();

                // With no stream list mapped to this ICE transport nothing is started and no error
                // is raised. connectionFailureReason is never set on this path, so the closing
                // block below does nothing for it.
                if (exists2)
                {
                    __log.debug(StringExtensions.format("ICE transport {0} connected. Starting remaining transports on associated streams.", transport.getId()));
                    java.util.Iterator stream_iterator = streams2.iterator();
                    while (stream_iterator.hasNext())
                    {
                        Stream stream = (Stream)stream_iterator.next();

                        // start SRTP transport if the stream is using SRTP
                        if (Global.equals(stream.getType(), StreamType.Audio) || Global.equals(stream.getType(), StreamType.Video))
                        {
                            CoreTransport coreTransportRtp = stream.getCoreTransportRtp();
                            CoreTransport coreTransportRtcp = stream.getCoreTransportRtcp();

                            // With a separate RTCP core transport, the stream starts only once
                            // both its RTP and RTCP ICE transports are Connected. The connect
                            // event of whichever comes first is skipped for this stream, and the
                            // later one starts it. Without an RTCP core transport the RTP
                            // transport starts at once.
                            if (stream.getCoreTransportRtcp() == null ||
                                Global.equals(coreTransportRtp.getIceTransport().getState(), IceTransportState.Connected) && Global.equals(coreTransportRtcp.getIceTransport().getState(), IceTransportState.Connected))
                            {
                                // Only the first local and first remote crypto attributes are
                                // used, and a null or empty array counts as missing.
                                valmebex.mitavik.sdp.CryptoAttribute localCryptoAttr = (stream.getLocalCryptoAttributes() != null && stream.getLocalCryptoAttributes().Length > 0) ? stream.getLocalCryptoAttributes()[0] : null;
                                valmebex.mitavik.sdp.CryptoAttribute remoteCryptoAttr = (stream.getRemoteCryptoAttributes() != null && stream.getRemoteCryptoAttributes().Length > 0) ? stream.getRemoteCryptoAttributes()[0] : null;

                                if (localCryptoAttr == null || remoteCryptoAttr == null)
                                {
                                    // Missing crypto attributes are tolerated only when the
                                    // stream's encryption mode is Null. In that case RTP starts
                                    // with protection code 0 and no keys or salts.
                                    if (!Global.equals(stream.getEncryptionMode(), EncryptionMode.Null))
                                    {
                                        string missing = "";
                                        if (localCryptoAttr == null && remoteCryptoAttr == null)
                                        {
                                            missing = "local and remote";
                                        }
                                        else
                                        {
                                            if (localCryptoAttr == null)
                                            {
                                                missing = "local";
                                            }
                                            else
                                            {
                                                missing = "remote";
                                            }
                                        }
                                        Error error = new Error(ErrorCode.stt, new java.lang.Exception(StringExtensions.format("SDES is in use for stream {0} of type {1}. But {2} attributes are missing", stream.getId(), stream.getType().toString(), missing)));
                                        shutdownOnFailure(error, TransportType.SrtpTransport, StringExtensions.empty);
                                        // Returning here ends the loop, so streams later in the
                                        // list are not started. The two branches below do the
                                        // same.
                                        return;
                                    }
                                    startRtpTransport(stream, 0, null, null, null, null);
                                }
                                else
                                {
                                    DataBuffer localKey = localCryptoAttr.getKey();
                                    DataBuffer remoteKey = remoteCryptoAttr.getKey();
                                    DataBuffer localSalt = localCryptoAttr.getSalt();
                                    DataBuffer remoteSalt = remoteCryptoAttr.getSalt();
                                    EncryptionMode[] encModes = stream.getEncryptionModes();
                                    // Only the first entry of each crypto attribute list and of
                                    // the encryption mode list is used. With no modes listed, the
                                    // protection code is derived from Null.
                                    EncryptionMode encMode = (encModes != null && encModes.Length > 0) ? encModes[0] : EncryptionMode.Null;
                                    // The chosen encryption mode is mapped to an SRTP protection
                                    // profile code, which goes to startRtpTransport together with
                                    // both keys and salts.
                                    int protectionCode = SrtpProtectionProfile.encryptionModeToProtectionProfileCode(encMode);
                                    startRtpTransport(stream, protectionCode, localKey, localSalt, remoteKey, remoteSalt);
                                }
                            }
                        }
                        else if (Global.equals(stream.getType(), StreamType.Application)) // must be using DTLS for data
                        {
                            // An Application stream on an ICE transport whose core transport has
                            // no DTLS transport is treated as a failure of the whole connection.
                            Error error = new Error(ErrorCode.stt, new java.lang.Exception(StringExtensions.format("Data streams must use DTLS, but no DTLS transport has been prepared.", stream.getType().toString())));
                            shutdownOnFailure(error, TransportType.DtlsTransport, StringExtensions.empty);
                            return;
                        }
                        else
                        {
                            Error error = new Error(ErrorCode.stt, new java.lang.Exception(StringExtensions.format("Unsupported data stream type {0}.", stream.getType().toString())));
                            shutdownOnFailure(error, TransportType.DtlsTransport, StringExtensions.empty);
                            return;
                        }
                    }
                }
            }

            // Only the DTLS path can arrive here with a reason, because the SRTP path calls
            // shutdownOnFailure and returns on its own.
            if (connectionFailureReason != null)
            {
                Error error = new Error(ec, new java.lang.Exception(connectionFailureReason));
                shutdownOnFailure(error, connectionFailureTransportType, (!Global.equals(connectionFailureTransportType, TransportType.Unset) && dtlsTransport != null) ? dtlsTransport.getId() : StringExtensions.empty);
            }
        }

        private void doProcessIceTransportDisconnected(IceTransport transport)
        {
            // A disconnect only logs, and only while the connection is not terminating or
            // terminated. No state change or shutdown is started here.
            if (!getIsTerminatingOrTerminated())
            {
                __log.debug(StringExtensions.format("Connectivity currently not available with peer for connection {0}.", getId()));
            }
        }
        
        private void doProcessIceTransportClosed(IceTransport transport)
        {
            // Outside termination, an ICE transport that closes without its flag set is treated as
            // a failure of the whole connection, carrying this transport's ID.
            if (!getIsTerminatingOrTerminated() && !transport.getClosingShouldNotTriggerGlobalNonGracefulShutdown())
            {
                string message = "IceTransport shut down unexpectedly. Connection will shut down.";
                Error error = new Error(ErrorCode.ConnectionTransportClosed, new java.lang.Exception(message));
                shutdownOnFailure(error, TransportType.IceTransport, transport.getId());
            }
            else
            {
                // Removing the entry means updateIceConnectionsState no longer counts this
                // transport. During termination a transport without the flag stays in
                // __iceTransports and only goes through processIceTransportDown.
                if (transport.getClosingShouldNotTriggerGlobalNonGracefulShutdown())
                    __iceTransports.remove(transport.getId()); // since it has closed, we should remove it from our records to avoid confusion.
                processIceTransportDown(transport);
            }
        }

        /// <summary>
        /// Handles a media transport state change. Stopped goes through processMediaTransportDown,
        /// and Failed goes through shutdownOnFailure with ErrorCode.MediaTransportFailed and the
        /// transport's ID.
        /// </summary>
        private bool doProcessMediaTransportStateChange(GardaRaTransport transport)
        {
            lock (_connectionLock)
            {
                // Only this check runs under the lock; the handling below runs outside it. In Closed,
                // Failing or Failed the change is ignored and false is returned. Otherwise true is
                // returned even when the new state is neither Stopped nor Failed.
                if (Global.equals(getState(), ConnectionState.Closed) || Global.equals(getState(), ConnectionState.Failing) || Global.equals(getState(), ConnectionState.Failed))
                    return false;
            }

            // Media transport is down, so connection must go down, regardless of whether the state change was due to a failure.
            if (Global.equals(transport.getState(), MediaTransportState.Stopped))
            {
                // The connection state is checked once under the lock and may change before this
                // runs. Closing is not among the ignored states, so a change that arrives while
                // Closing is still handled here.
                processMediaTransportDown(transport);
            }
            else if (Global.equals(transport.getState(), MediaTransportState.Failed))
            {
                shutdownOnFailure(new Error(ErrorCode.MediaTransportFailed, new java.lang.Exception("Media Transport failed.")), TransportType.MediaTransport, transport.getId());
            }

            return true;
        }
    }
}
