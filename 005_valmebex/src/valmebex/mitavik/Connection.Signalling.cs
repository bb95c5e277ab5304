/*
 * Handles the signalling side of a peer connection. It creates offers and answers, applies local
 * and remote session descriptions, passes remote ICE candidates to each stream's ICE transport,
 * and tears streams down on close. When trickle ICE is off and gathering has not completed,
 * doCreateOffer and doCreateAnswer park the promise in __promiseToBeResolved with a __createOffer
 * or __createAnswer flag, and setGatheringState later resolves or rejects it. These methods share
 * _connectionLock for state changes and promise hand-offs. Processing a description turns remote
 * candidate attributes into candidates, enforces the RTCP multiplexing policy, and can link remote
 * streams that share a media id for synchronization.
 */
namespace valmebex.mitavik
{
    using System;
	using java.util;
    
    /// <summary>
    /// Represents a peer connection.
    /// </summary>
    public partial class Connection : valmebex.mitavik.ConnectionBase
    {
        #region Internal Methods

            /// <summary>
            /// Updates the gathering state under the connection lock and raises the change event
            /// only on a real change. It then settles any offer or answer that was deferred while
            /// gathering ran. That promise work also runs under the lock.
            /// </summary>
            protected internal override void setGatheringState(IceGatheringState value)
        {
            // Read under the lock so that the follow-up below runs only when this call saw the
            // state differ from the new value.
            lock (_connectionLock)
            {
                // The prior state is captured before the write so that the second check still sees
                // whether this call changed anything after __gatheringState has been overwritten.
                var oldValue = __gatheringState;

                if (!global::java.util.Objects.equals(__gatheringState, value))
                {
                    __gatheringState = value;

                    // Listeners are notified only when the value actually differs, so setting the
                    // same state twice raises nothing.
                    raiseGatheringStateChange(this);
                }

            if (!global::java.util.Objects.equals(oldValue, value))
            {
                // Example: trickle ICE is off and doCreateOffer parked its promise with
                // __createOffer set. When gathering reaches Complete, this branch calls
                // createOfferAnswer(promise, true) and then drops the parked promise.
                if (global::java.util.Objects.equals(value, IceGatheringState.Complete))
                {
                    if (__promiseToBeResolved != null)
                    {
                        // The offer flag is checked first, so if both flags were set the parked
                        // promise would be completed as an offer.
                        if (__createOffer)
                        {
                            createOfferAnswer(__promiseToBeResolved, true);
                        }
                        else if (__createAnswer)
                        {
                            createOfferAnswer(__promiseToBeResolved, false);
                        }
                        __promiseToBeResolved = null;
                    }
                }
                else if (global::java.util.Objects.equals(value, IceGatheringState.Failed))
                {
                    if (__promiseToBeResolved != null)
                    {
                        __promiseToBeResolved.reject(new global::java.lang.Exception("Gathering failed."));
                    }
                    __promiseToBeResolved = null;
                }
                else if (global::java.util.Objects.equals(value, IceGatheringState.Closed) || global::java.util.Objects.equals(value, IceGatheringState.Shutdown))
                {
                    if (__promiseToBeResolved != null)
                    {
                        __promiseToBeResolved.reject(new global::java.lang.Exception("Gathering could not be completed because gathering on this connection was shutdown."));
                    }
                    __promiseToBeResolved = null;
                }

                // Both flags are reset after any real change of gathering state, whichever branch
                // ran above.
                __createOffer = false;
                __createAnswer = false;
            }
            }
        }
        
            protected internal override void setIceConnectionState(IceConnectionState value)
        {
            // The event is raised only when the value changes, as with the gathering state.
            if (!global::java.util.Objects.equals(value, __iceConnectionState))
            {
                __iceConnectionState = value;

                raiseIceConnectionStateChange(this);
            }
        }

        /// <summary>
        /// Applies one SDP media section to its stream and returns null on success or an Error
        /// describing the rejection. For a remote description, each candidate attribute is queued
        /// as a remote candidate tagged with sdpMediaIndex. RTCP multiplexing rules are then
        /// checked. A local section must always advertise multiplexing. A remote non-data section
        /// without it fails only under the Reject policy. A remote section with it, under the
        /// Negotiated policy, disables the stream's secondary component.
        /// </summary>
        protected internal virtual valmebex.mitavik.Error processSdpMediaDescription(valmebex.mitavik.Stream stream, valmebex.mitavik.sdp.MediaDescription sdpMediaDescription, int sdpMediaIndex, bool isLocalDescription, bool isRenegotiation)
        {
            bool boolIsLocalDescription = isLocalDescription;

            valmebex.mitavik.sdp.ice.CandidateAttribute candidateAttribute = null;

            bool supportsRtcpMultiplexing = sdpMediaDescription.getSupportsRtcpMultiplexing();

            // Local descriptions carry this side's own candidates, so only remote descriptions
            // feed addRemoteCandidate.
            if (!boolIsLocalDescription)
            {
                var candidateAttributes = sdpMediaDescription.getCandidateAttributes();

                if (candidateAttributes != null)
                {
                    foreach (var candidateAttribute_0 in candidateAttributes)
                    {
                        candidateAttribute = (valmebex.mitavik.sdp.ice.CandidateAttribute)candidateAttribute_0;

                        var remoteCandidate = new valmebex.mitavik.Candidate();
                        // The media index is what doAddRemoteCandidate later uses to pick the
                        // stream, so it must match this section's position.
                        remoteCandidate.setSdpMediaIndex(sdpMediaIndex);
                        remoteCandidate.setSdpCandidateAttribute(candidateAttribute);

                        addRemoteCandidate(remoteCandidate);
                    }
                }
            }

            // Check for multiplex attribute.
            if (boolIsLocalDescription)
            {
                // The local side always requires multiplexing, regardless of the multiplex policy.
                if (!supportsRtcpMultiplexing)
                {
                    return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.ConnectionInternalError, new global::java.lang.Exception("Local Sdp media description must include Rtcp Multiplexing attribute."));
                }
            }
            else
            {
                // Data streams are not subject to the multiplex policy.
                var isData = global::java.util.Objects.equals(stream.getType(), StreamType.Application);

                // Example: for a remote audio section without rtcp-mux and a Reject policy, this
                // path returns the error below. With the same section under any other policy, it
                // returns null and both components stay in use.
                if (!isData)
                {
                    if (!supportsRtcpMultiplexing)
                    {
                        if (global::java.util.Objects.equals(getMultiplexPolicy(), MultiplexPolicy.Reject))
                        {
                            return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.ConnectionInternalError, new global::java.lang.Exception("Local policy requires Rtcp component multiplexing, but peer does not support it."));
                        }
                    }
                    else
                    {
                        // When the peer multiplexes and the policy is Negotiated, RTCP shares the
                        // RTP component, so the separate RTCP component for this media index is
                        // switched off.
                        if (global::java.util.Objects.equals(getMultiplexPolicy(), MultiplexPolicy.Negotiated))
                        {
                            disableSecondaryComponent(stream, sdpMediaIndex);
                        }
                    }
                }
            }

            return null;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Filters getStreams by type and casts each match. The result is an empty array, not null,
        /// when there are no video streams.
        /// </summary>
        public virtual valmebex.mitavik.VideoStream[] getVideoStreams()
        {
            var videoStreams = new global::java.util.ArrayList();

            foreach (var stream in getStreams())
            {
                if (global::java.util.Objects.equals(stream.getType(), StreamType.Video))
                {
                    videoStreams.add((valmebex.mitavik.VideoStream)stream);
                }
            }

            // Passing a typed zero-length array makes toArray return a VideoStream[] so that the
            // cast succeeds.
            return (valmebex.mitavik.VideoStream[])videoStreams.toArray(new VideoStream[0]);
        }

        /// <summary>
        /// Get the current instance of this object.
        /// </summary>
        protected internal virtual valmebex.mitavik.Connection getInstance()
        {
            return this;
        }

        /// <summary>
        /// Same filtering as getVideoStreams, for streams of type Application cast to DataStream.
        /// </summary>
        public virtual valmebex.mitavik.DataStream[] getDataStreams()
        {
            var dataStreams = new global::java.util.ArrayList();

            foreach (var stream in getStreams())
            {
                if (global::java.util.Objects.equals(stream.getType(), StreamType.Application))
                {
                    dataStreams.add((valmebex.mitavik.DataStream)stream);
                }
            }

            return (valmebex.mitavik.DataStream[])dataStreams.toArray(new DataStream[0]);
        }

        /// <summary>
        /// Same filtering as getVideoStreams, for Audio streams.
        /// </summary>
        public virtual valmebex.mitavik.AudioStream[] getAudioStreams()
        {
            var audioStreams = new global::java.util.ArrayList();

            foreach (var stream in getStreams())
            {
                if (global::java.util.Objects.equals(stream.getType(), StreamType.Audio))
                {
                    audioStreams.add((valmebex.mitavik.AudioStream)stream);
                }
            }

            return (valmebex.mitavik.AudioStream[])audioStreams.toArray(new AudioStream[0]);
        }

        /// <summary>
        /// Close all pending connections and stop communication.
        /// </summary>
        public override void close()
        {
            // Only the state transition is done under the lock. Stopping transports happens after
            // the lock is released.
            lock (_connectionLock)
            {
                // Calls made while already closing, closed, failing or failed return at once, so
                // close can be called repeatedly.
                if (global::java.util.Objects.equals(getState(), ConnectionState.Closing) || global::java.util.Objects.equals(getState(), ConnectionState.Closed) || global::java.util.Objects.equals(getState(), ConnectionState.Failing) || global::java.util.Objects.equals(getState(), ConnectionState.Failed))
                {
                    return;
                }
                else if (global::java.util.Objects.equals(getState(), ConnectionState.New))
                {
                    // A connection that never started has no transports to stop, so it moves
                    // straight through Closing to Closed. Closed is set only if the move to
                    // Closing was accepted.
                    if (setState(ConnectionState.Closing))
                    {
                        setState(ConnectionState.Closed);
                    }
                    return;
                }
                else if (!setState(ConnectionState.Closing))
                {
                    return;
                }
            }

            // The state is checked again outside the lock. If something moved the state away from
            // Closing in the meantime, the teardown loop is skipped.
            if (global::java.util.Objects.equals(getState(), ConnectionState.Closing))
            {
                foreach (var connectionStream in getStreams())
                {
                    if (global::java.util.Objects.equals(connectionStream.getType(), StreamType.Application))
                    {
                        var dataStream = (valmebex.mitavik.DataStream)connectionStream;

                        var reliableTransport = dataStream.getReliableDataTransport();

                        // A missing transport is reported through shutdownOnFailure with an Unset
                        // transport type, and the loop goes on with the remaining streams instead
                        // of stopping.
                        if (reliableTransport != null)
                        {
                            reliableTransport.stop();
                        }
                        else
                        {
                            shutdownOnFailure(new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.ConnectionInternalError, new global::java.lang.Exception(StringExtensions.format("Connection cannot shut down Reliable Data Transport for data stream {0}, because it is not assigned. Proceeding with shutting down subsequent transports.", dataStream.getId()))), valmebex.mitavik.TransportType.Unset, string.Empty);
                        }
                    }
                    else if (global::java.util.Objects.equals(connectionStream.getType(), StreamType.Audio))
                    {
                        var audioStream = (valmebex.mitavik.AudioStream)connectionStream;

                        var rtpTransport = audioStream.getRtpTransport();

                        if (rtpTransport != null)
                        {
                            // Teardown goes outward to inward: the RTP transport, then the SRTP
                            // transport it holds, then that SRTP transport's listener. Each is
                            // looked up only after its parent was found.
                            rtpTransport.stop();

                            var srtpTransport = rtpTransport.getSrtpTransport();

                            if (srtpTransport != null)
                            {
                                srtpTransport.stop();

                                var srtpListener = srtpTransport.getListener();

                                if (srtpListener != null)
                                {
                                    srtpListener.stop();
                                }
                                else
                                {
                                    shutdownOnFailure(new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.ConnectionInternalError, new global::java.lang.Exception(StringExtensions.format("Connection cannot shut down SRTP Listener for audio stream {0}, because it is not assigned. Proceeding with shutting down subsequent transports.", audioStream.getId()))), valmebex.mitavik.TransportType.Unset, string.Empty);
                                }
                            }
                            else
                            {
                                shutdownOnFailure(new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.ConnectionInternalError, new global::java.lang.Exception(StringExtensions.format("Connection cannot shut down SRTP Transport for audio stream {0}, because it is not assigned. Proceeding with shutting down subsequent transports.", audioStream.getId()))), valmebex.mitavik.TransportType.Unset, string.Empty);
                            }
                        }
                        else
                        {
                            shutdownOnFailure(new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.ConnectionInternalError, new global::java.lang.Exception(StringExtensions.format("Connection cannot shut down RTP Transport for audio stream {0}, because it is not assigned. Proceeding with shutting down subsequent transports.", audioStream.getId()))), valmebex.mitavik.TransportType.Unset, string.Empty);
                        }

                        // Audio streams are disabled and destroyed even when some of their
                        // transports were missing.
                        audioStream.setDisabled(true);
                        audioStream.destroy();
                    }
                    else if (global::java.util.Objects.equals(connectionStream.getType(), StreamType.Video))
                    {
                        var videoStream = (valmebex.mitavik.VideoStream)connectionStream;

                        var rtpTransport = videoStream.getRtpTransport();

                        if (rtpTransport != null)
                        {
                            rtpTransport.stop();

                            var srtpTransport = rtpTransport.getSrtpTransport();

                            if (srtpTransport != null)
                            {
                                srtpTransport.stop();

                                var srtpListener = srtpTransport.getListener();

                                if (srtpListener != null)
                                {
                                    srtpListener.stop();
                                }
                                else
                                {
                                    shutdownOnFailure(new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.ConnectionInternalError, new global::java.lang.Exception(StringExtensions.format("Connection cannot shut down SRTP Listener for video stream {0}, because it is not assigned." + "Proceeding with shutting down subsequent transports.", videoStream.getId()))), valmebex.mitavik.TransportType.Unset, string.Empty);
                                }
                            }
                            else
                            {
                                shutdownOnFailure(new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.ConnectionInternalError, new global::java.lang.Exception(StringExtensions.format("Connection cannot shut down SRTP Transport for video stream {0}, because it is not assigned." + "Proceeding with shutting down subsequent transports.", videoStream.getId()))), valmebex.mitavik.TransportType.Unset, string.Empty);
                            }
                        }
                        else
                        {
                            shutdownOnFailure(new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.ConnectionInternalError, new global::java.lang.Exception(StringExtensions.format("Connection cannot shut down RTP Transport for video stream {0}, because it is not assigned." + "Proceeding with shutting down subsequent transports.", videoStream.getId()))), valmebex.mitavik.TransportType.Unset, string.Empty);
                        }

                        // As for audio, the video stream is disabled and destroyed whatever
                        // happened with its transports.
                        videoStream.setDisabled(true);
                        videoStream.destroy();
                    }
                }
            }
        }

        /// <summary>
        /// Initializes a new connection instance.
        /// </summary>
        /// <param name="stream">A stream to add to a connection.</param>
		public Connection(valmebex.mitavik.Stream stream) : 
				this(new Stream[] { stream })
        {
        }

        #endregion

        #region Protected Methods

		/// <summary>
		/// Routes one remote candidate to the ICE transport of the stream at its SDP media index.
		/// It resolves the promise with the candidate once added, or with null when the stream has
		/// no core transport for that component.
		/// </summary>
		[IKVM.Attributes.Signature("(Lfm/mitavik/Promise<Lfm/mitavik/Candidate;>;Lfm/mitavik/Candidate;)V")]
		protected internal override void doAddRemoteCandidate(valmebex.mitavik.Promise promise, valmebex.mitavik.Candidate remoteCandidate)
        {
            var remoteCandidateSdpMediaIndex = remoteCandidate.getSdpMediaIndex();
            var remoteCandidateSdpCandidateAttribute = remoteCandidate.getSdpCandidateAttribute();

            // Only the upper bound of the media index is checked here. An index equal to or past
            // the stream count throws.
            if (remoteCandidateSdpMediaIndex >= getStreams().Length)
            {
                throw new global::java.lang.RuntimeException(new global::java.lang.Exception("Candidate received with invalid media index."));
            }

            var stream = getStreams()[remoteCandidateSdpMediaIndex];

            // Component id 1 selects the RTP core transport. Any other id selects the RTCP one.
            // Example: a candidate with component 2 on media index 0 goes to
            // getStreams()[0].getCoreTransportRtcp().
            var coreTransport = (remoteCandidateSdpCandidateAttribute.getComponentId() == 1) ? stream.getCoreTransportRtp() : stream.getCoreTransportRtcp();

            // A null core transport resolves the promise with null rather than failing. This
            // happens, for instance, when the secondary component has been disabled under
            // rtcp-mux.
            if (coreTransport == null)
            {
                promise.resolve(null);
            }
            else
            {
                var iceCandidate = valmebex.mitavik.IceCandidate.fromSdpCandidateAttribute(_connectionLock, remoteCandidateSdpCandidateAttribute);

                var iceTransport = coreTransport.getIceTransport();

                // A core transport without an ICE transport means transports were not prepared,
                // and this is treated as an error.
                if (iceTransport == null)
                {
                    throw new global::java.lang.RuntimeException(new global::java.lang.Exception(StringExtensions.format("Could not add SDP candidate '{0}' for {1} stream. No Ice transport has been prepared.", ((valmebex.mitavik.sdp.Attribute)remoteCandidateSdpCandidateAttribute).toString(), stream.getType().toString(), new global::java.lang.Integer(remoteCandidateSdpCandidateAttribute.getComponentId()).toString())));
                }

                iceTransport.addRemoteCandidate(iceCandidate);

                promise.resolve(remoteCandidate);
            }
        }

		/// <summary>
		/// Creates the answer now if trickle ICE is on or gathering has already completed.
		/// Otherwise the promise is parked for setGatheringState to finish once gathering ends.
		/// </summary>
		[IKVM.Attributes.Signature("(Lfm/mitavik/Promise<Lfm/mitavik/SessionDescription;>;)V")]
		protected internal override void doCreateAnswer(valmebex.mitavik.Promise promise)
        {
            lock (_connectionLock)
            {
                // With trickle ICE, candidates are sent separately, so the answer need not wait
                // for gathering.
                if (getUseTrickleIce() || global::java.util.Objects.equals(getGatheringState(), IceGatheringState.Complete))
                {
                    createOfferAnswer(promise, false);
                }
                else
                {
                    // Only one promise can be parked. A later parked call overwrites
                    // __promiseToBeResolved.
                    __promiseToBeResolved = promise;
                    __createAnswer = true;
                }
            }
        }

		/// <summary>
		/// Starts or renegotiates an offer. The return value is false only when the state is
		/// neither New nor Connected, and that promise is rejected. Every other path returns true,
		/// including when preparing transports fails and the promise is rejected.
		/// </summary>
		[IKVM.Attributes.Signature("(Lfm/mitavik/Promise<Lfm/mitavik/SessionDescription;>;)Z")]
		protected internal override bool doCreateOffer(valmebex.mitavik.Promise promise)
        {
            lock (_connectionLock)
            {
                // The first offer moves New to Initializing. A renegotiation offer requires the
                // Connected state.
                if (global::java.util.Objects.equals(getState(), ConnectionState.New))
                {
                    setState(ConnectionState.Initializing);
                }
                else if (!global::java.util.Objects.equals(getState(), ConnectionState.Connected))
                {
                    promise.reject(new global::java.lang.Exception("SDP Renegotiation is only allowed when Connection is in the Connected state."));
                    return false;
                }

                var success = true;

                // Transports are prepared only once, when no primary core transports exist yet.
                // Renegotiation reuses them.
                if (ArrayListExtensions.getCount(__primaryCoreTransports) == 0)
                {
                    success = prepareTransports();
                }

                if (!success)
                {
                    // On failure the reason comes from getError, and any parked offer or answer
                    // state is cleared.
                    promise.reject(getError().getException());
                    __promiseToBeResolved = null;
                    __createOffer = false;
                    __createAnswer = false;
                    return true;
                }

                if (getUseTrickleIce() || global::java.util.Objects.equals(getGatheringState(), IceGatheringState.Complete))
                {
                    // Any earlier parked promise and its flags are discarded before the offer is
                    // created immediately.
                    __promiseToBeResolved = null;
                    __createOffer = false;
                    __createAnswer = false;
                    createOfferAnswer(promise, true);
                }
                else
                {
                    // Example: trickle off and gathering still running. The promise waits here
                    // with __createOffer set, and setGatheringState(Complete) later calls
                    // createOfferAnswer(promise, true).
                    __promiseToBeResolved = promise;
                    __createOffer = true;
                }
            }

            return true;
        }

		/// <summary>
		/// Runs the base processing first and returns its error unchanged. Then, only for an
		/// initial remote description with stream synchronization enabled, it groups streams that
		/// share a remote media id and links them.
		/// </summary>
		protected internal override valmebex.mitavik.Error doProcessDescription(valmebex.mitavik.SessionDescription description, bool isLocalDescription)
        {
            bool boolIsLocalDescription = isLocalDescription;
            var descriptionProcessResult = base.doProcessDescription(description, boolIsLocalDescription);

            if (descriptionProcessResult != null)
            {
                return descriptionProcessResult;
            }

            if (!description.getRenegotiation() && !boolIsLocalDescription && getSynchronizeMediaStreams())
            {
                // Maps each remote media id to the list of synchronizable streams that carry it,
                // in getStreams order.
                var syncRelations = new global::java.util.HashMap();
                foreach (var stream in getStreams())
                {
                    var synchronizableStream = (valmebex.mitavik.ISynchronizableStream)Global.tryCast(stream, global::ikvm.@internal.ClassLiteral<valmebex.mitavik.ISynchronizableStream>.Value);
                    if (synchronizableStream != null && synchronizableStream.getRemoteDescriptionMediaId() != null)
                    {
                        var mediaId = synchronizableStream.getRemoteDescriptionMediaId();
                        if (mediaId != null)
                        {
                            global::java.util.ArrayList related = null;
                            var relatedHolder = new Holder(null);
                            var found = HashMapExtensions.tryGetValue(syncRelations, mediaId, relatedHolder);
                            related = (global::java.util.ArrayList)relatedHolder.getValue();
                            // The first stream seen for a media id creates its list. Later streams
                            // with the same id are appended to it.
                            if (found == false)
                            {
                                HashMapExtensions.set(HashMapExtensions.getItem(syncRelations), mediaId, related = new global::java.util.ArrayList());
                            }
                            related.add(synchronizableStream);
                        }
                    }
                }

                var mediaIds = HashMapExtensions.getKeys(syncRelations).iterator();
                while (mediaIds.hasNext())
                {
                    var mediaId = (string)mediaIds.next();
                    var related = (global::java.util.ArrayList)HashMapExtensions.getItem(syncRelations).get(mediaId);

                    // Groups with a single stream have nothing to synchronize with. Example: audio
                    // and video both tagged with the same id form a group of two. The first one
                    // added becomes master and the other becomes the only client.
                    if (ArrayListExtensions.getCount(related) > 1)
                    {
                        var master = (valmebex.mitavik.ISynchronizableStream)ArrayListExtensions.getItem(related).get(0);
                        // The group is skipped when hasNullOutputs is true for its master stream.
                        if (!(hasNullOutputs((valmebex.mitavik.Stream)Global.tryCast(master, global::ikvm.@internal.ClassLiteral<valmebex.mitavik.Stream>.Value))))
                        {
                            // The clients are every entry after index 0, taking count minus one
                            // elements.
                            var clients = (valmebex.mitavik.ISynchronizableStream[])ArrayListExtensions.getRange(related, 1, ArrayListExtensions.getCount(related) - 1).toArray(new valmebex.mitavik.ISynchronizableStream[0]);

                            doSynchronize(master, clients);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Perform the send cached local candidates operation.
        /// </summary>
		protected internal override void doSendCachedLocalCandidates()
        {
			// The list is copied and emptied before any event fires. Each candidate cached so far
			// is therefore raised once in this call, and anything added to the list during the
			// loop stays cached.
			var candidates = (valmebex.mitavik.Candidate[])__cachedLocalCandidates.toArray(new Candidate[0]);
            __cachedLocalCandidates.clear();

            foreach (var candidate in candidates)
            {
                raiseLocalCandidate(candidate);
            }
        }

		/// <summary>
		/// Applies a local description under the lock. Errors thrown while checking or processing
		/// are turned into a rejection of the promise instead of escaping.
		/// </summary>
		[IKVM.Attributes.Signature("(Lfm/mitavik/Promise<Lfm/mitavik/SessionDescription;>;Lfm/mitavik/SessionDescription;)V")]
		protected internal override void doSetLocalDescription(valmebex.mitavik.Promise promise, valmebex.mitavik.SessionDescription localDescription)
        {
            try
            {
                lock (_connectionLock)
                {
                    // A local offer conflicts with a pending remote offer. It is rejected here
                    // through the exception path, which the catch below turns into promise.reject.
                    if (localDescription.getIsOffer() && global::java.util.Objects.equals(getSignallingState(), SignallingState.RemoteOffer))
                    {
                        throw new global::java.lang.RuntimeException(new global::java.lang.Exception("Cannot set a local offer when we have a remote offer."));
                    }
                    else
                    {
                        processAndSetDescription(localDescription, true, promise);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Only exceptions that map to java.lang.Exception reject the promise. Anything
                // else is rethrown to the caller.
                var exr = global::ikvm.runtime.Util.mapException(ex) as global::java.lang.Exception;
                if (exr != null)
                {
                    promise.reject(exr);
                }
                else
                {
                    throw;
                }
            }
        }

		/// <summary>
		/// Applies a remote description under the lock. It checks the connection state, marks
		/// renegotiation, prepares transports for a remote offer, and then hands off to
		/// processAndSetDescription.
		/// </summary>
		[IKVM.Attributes.Signature("(Lfm/mitavik/Promise<Lfm/mitavik/SessionDescription;>;Lfm/mitavik/SessionDescription;)V")]
		protected internal override void doSetRemoteDescription(valmebex.mitavik.Promise promise, valmebex.mitavik.SessionDescription remoteDescription)
        {
            try
            {
                lock (_connectionLock)
                {
                    // Once the original signalling exchange is complete, every later remote
                    // description is marked as a renegotiation. That mark controls the duplicate
                    // check and the synchronization step in doProcessDescription.
                    remoteDescription.setRenegotiation(_originalSignallingExchangeComplete);

                    if (global::java.util.Objects.equals(getState(), ConnectionState.New))
                    {
                        setState(ConnectionState.Initializing);
                    }
                    else if (!global::java.util.Objects.equals(getState(), ConnectionState.Connected) && !(global::java.util.Objects.equals(getState(), ConnectionState.Initializing) && __remoteDescription == null))
                    {
                        promise.reject(new global::java.lang.Exception("SDP Renegotiation is only allowed when Connection is in the Connected state."));
                        return;
                    }

                    // A second remote description outside renegotiation throws. The catch below
                    // turns this into a rejected promise.
                    if (!remoteDescription.getRenegotiation() && getRemoteDescription() != null)
                    {
                        throw new global::java.lang.RuntimeException(new global::java.lang.Exception("Remote description is already set."));
                    }

                    if (remoteDescription.getIsOffer())
                    {
                        // Receiving the offer makes this side the controlled ICE agent.
                        setIceRole(IceRole.Controlled);

                        var success = true;

                        // As in doCreateOffer, transports are prepared only when none exist, so
                        // the answering side has them before the description is applied.
                        if (ArrayListExtensions.getCount(__primaryCoreTransports) == 0)
                        {
                            success = prepareTransports();
                        }

                        if (!success)
                        {
                            // If no error was recorded, the promise is rejected with a null
                            // exception.
                            promise.reject(getError() != null ? getError().getException() : null);
                            return;
                        }

                        processAndSetDescription(remoteDescription, false, promise);
                    }
                    else
                    {
                        processAndSetDescription(remoteDescription, false, promise);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Same mapping as doSetLocalDescription: Java-mappable exceptions reject the
                // promise, and others are rethrown.
                var exr = global::ikvm.runtime.Util.mapException(ex) as global::java.lang.Exception;
                if (exr != null)
                {
                    promise.reject(exr);
                }
                else
                {
                    throw;
                }
            }
        }

        #endregion

        #region Private Methods

        private valmebex.mitavik.BundlePolicy getBundlePolicy()
        {
            return _bundlePolicy;
        }

        #endregion

        /// <summary>
        /// Returns the first default local DTLS certificate, or null when the list is null or
        /// empty. The getter is called again to read element 0.
        /// </summary>
        public static valmebex.mitavik.DtlsCertificate getDefaultLocalDtlsCertificate()
        {
            var defaultLocalDtlsCertificates = getDefaultLocalDtlsCertificates();

            if (defaultLocalDtlsCertificates != null && ArrayExtensions.getLength((object[])defaultLocalDtlsCertificates) > 0)
            {
                return getDefaultLocalDtlsCertificates()[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the stored cipher suite array itself, so changes made to the returned array
        /// reach __cipherSuites.
        /// </summary>
        public virtual valmebex.mitavik.DtlsCipherSuite[] getDtlsCipherSuites()
        {
            return __cipherSuites;
        }

        public virtual valmebex.mitavik.DtlsProtocolVersion getDtlsClientVersion()
        {
            return __dtlsClientVersion;
        }

        public virtual valmebex.mitavik.DtlsProtocolVersion getDtlsServerMaxVersion()
        {
            return __dtlsServerMaxVersion;
        }
    }
}
