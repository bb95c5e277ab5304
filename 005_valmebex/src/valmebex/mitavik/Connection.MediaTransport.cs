namespace valmebex.mitavik
{
	/// <summary>
	/// A Connection object, capable of initiating a browserless connection 
	/// of any type (media and/or data), and communicating with other Connection instances
	/// peer-to-peer using a signalling channel of your choice.
	/// </summary>
	public partial class Connection : valmebex.mitavik.ConnectionBase
	{
		/// <summary>
		/// Retrieves all the local DTLS fingerprints.
		/// </summary>
		/// <returns>An array of local fingerprints.</returns>
		virtual internal valmebex.mitavik.DtlsFingerprint[] getLocalDtlsFingerprints()
		{
			// The fingerprints are computed once under the lock and then cached. If there are no
			// certificates, the field stays null, null is returned, and the next call tries again.
			lock (__localDtlsFingerprintLock) {
				if (__localDtlsFingerprints == null)
				{
			
					valmebex.mitavik.DtlsCertificate[] certificates = getLocalDtlsCertificates();

					string sha256Algorithm = valmebex.mitavik.Fingerprint.getSha256Algorithm();

					if (certificates != null && certificates.Length > 0)
					{
						__localDtlsFingerprints = new valmebex.mitavik.DtlsFingerprint[certificates.Length];

						for (int i = 0; i < certificates.Length; i++)
						{
							// One SHA-256 fingerprint is made per certificate, in the same order
							// as the certificates.
							__localDtlsFingerprints[i] = (valmebex.mitavik.DtlsFingerprint)certificates[i].calculateFingerprint(sha256Algorithm);
						}
					}
				}

				return __localDtlsFingerprints;
			}
		}

		/// <summary>
		/// Retrieves the <strong><c>IceGatheringState</c></strong>.
		/// </summary>
		/// <returns>The <strong><c>IceGatheringState</c></strong>.</returns>
		public override valmebex.mitavik.IceGatheringState getGatheringState()
		{
			lock (_connectionLock) {
				return __gatheringState;
			}
		}

		/// <summary>
		/// Creates an SDP offer or answer.
		/// </summary>
		/// <param name="promise">The offer or answer promise.</param>
		/// <param name="isOffer">Whether this signalling negotiation is an offer or an answer.</param>
		private void createOfferAnswer(valmebex.mitavik.Promise promise, bool isOffer)
		{
			int isOfferInt = (isOffer) ? 1 : 0;
			valmebex.mitavik.SessionDescription sessionDescription = null;
			valmebex.mitavik.sdp.Message sdpMessage = null;

			try
			{
				lock (_connectionLock) {
					sessionDescription = new valmebex.mitavik.SessionDescription();
					sessionDescription.setType((isOfferInt == 0) ? valmebex.mitavik.SessionDescriptionType.Answer : valmebex.mitavik.SessionDescriptionType.Offer);
					sessionDescription.setTieBreaker(getTieBreaker());
					sessionDescription.setRenegotiation(_originalSignallingExchangeComplete);

					valmebex.mitavik.sdp.Origin origin = null;
					// On renegotiation the session id from the first exchange is reused and the
					// version goes up by one, e.g. 3 becomes 4. On the first exchange a new origin
					// supplies the id, which is stored for later renegotiations.
					if (_originalSignallingExchangeComplete) {
						__localSignallingSessionVersion++;
						origin = new valmebex.mitavik.sdp.Origin("127.0.0.1");
						origin.setSessionId(__localSignallingSessionId);
						origin.setSessionVersion(__localSignallingSessionVersion);
					}
					else {
						origin = new valmebex.mitavik.sdp.Origin("127.0.0.1");
						origin.setSessionVersion(__localSignallingSessionVersion);
						__localSignallingSessionId = origin.getSessionId();
					}

					sdpMessage = new valmebex.mitavik.sdp.Message(origin, "Example Media");

					// The trickle ICE option tag is added at session level only for the Session
					// and SessionReflexive trickle policies.
					if (getTrickleIcePolicy().Equals(valmebex.mitavik.TrickleIcePolicy.Session) ||
						getTrickleIcePolicy().Equals(valmebex.mitavik.TrickleIcePolicy.SessionReflexive)) {
						java.util.ArrayList optionTags = new java.util.ArrayList();
						optionTags.add(new valmebex.mitavik.sdp.ice.TrickleIceOptionTag());

						sdpMessage.addSessionAttribute(new valmebex.mitavik.sdp.ice.OptionsAttribute(optionTags));
					}

					valmebex.mitavik.Stream stream = null;

					for (int i = 0; i < getStreams().Length; i++)
					{
						stream = getStreams()[i];

						bool wantsSdes = 
							!stream.getType().Equals(valmebex.mitavik.StreamType.Application) && 
							stream.getSdesPolicy().Equals(valmebex.mitavik.SdesPolicy.Negotiated) &&
							!stream.getEncryptionPolicy().Equals(valmebex.mitavik.EncryptionPolicy.None);

						bool dtlsProtected = 
							_originalSignallingExchangeComplete && !stream.getUseDtls();

						bool sdesProtected = 
							!_originalSignallingExchangeComplete && (isOfferInt != 0 || !stream.getUseDtls());

						// SDES is used only for non-data streams whose SDES policy is Negotiated,
						// whose encryption policy is not None, and which still allow SDES. On
						// renegotiation it also needs the stream to be off DTLS. On the first
						// exchange, an offer may always carry it, but an answer needs the stream
						// to be off DTLS.
						bool useSdes = wantsSdes && (dtlsProtected || sdesProtected) && stream.getUseSdes();
						                                  
						// The result is written back, so a stream that loses SDES here keeps
						// useSdes false in every later offer or answer, because the line above
						// also requires getUseSdes().
						stream.setUseSdes(useSdes);

						valmebex.mitavik.sdp.MediaDescription mediaDescription = stream.createSdpMediaDescription(sdpMessage, useSdes, isOfferInt != 0, _originalSignallingExchangeComplete);

						// An empty format list means no codec survived for this stream. The
						// promise is rejected and the method returns, so media descriptions
						// already added are dropped and nothing is resolved.
						if (valmebex.StringExtensions.isNullOrEmpty(mediaDescription.getMedia().getFormatDescription()))
						{
							if (isOfferInt != 0)
							{
								promise.reject(new java.lang.Exception(valmebex.StringExtensions.format("No codecs in {0} stream.", new object[] { stream.getType().toString() }))); return;
							}
							else
							{
								promise.reject(new java.lang.Exception(valmebex.StringExtensions.format("No matching codecs in {0} stream.", new object[] { stream.getType().toString() }))); return;
							}
						}

						sdpMessage.addMediaDescription(mediaDescription);
					}

					// Sorting happens after every stream has added its media description.
					sortMediaDescriptions(sdpMessage);
				}

				// The promise is resolved outside the connection lock. sessionDescription is
				// always set once the lock block finishes without returning.
				if (sessionDescription != null)
				{
					sessionDescription.setSdpMessage(sdpMessage); promise.resolve(sessionDescription); return;
				}
			}
			catch (System.Exception ex)
			{
				// Only exceptions that map to a Java exception reject the promise. Anything else
				// is rethrown to the caller.
				java.lang.Exception jex = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
				if (jex == null) throw;
				promise.reject(jex); return;
			}
		}

		/// <summary>
		/// Prepare all effected transports located on the Connection.
		/// </summary>
		/// <returns>Whether any newly-initiated IceTransports need connecting.</returns>
		private bool prepareTransports()
		{
			return initialiseInternalTransports();
		}

		/// <summary>
		/// Retrieves whether stream rendering should be automatically synchronized (recommended).
		/// </summary>
		/// <returns>Whether stream rendering should be automatically synchronized (recommended).</returns>
		public virtual bool getSynchronizeMediaStreams()
		{
			return _synchronizeMediaStreams;
		}

		/// <summary>
		/// Tests whether a stream's outputs are null.
		/// </summary>
		/// <param name="stream">A stream of generic type.</param>
		/// <returns>Whether a stream's outputs are null.</returns>
		private bool hasNullOutputs(valmebex.mitavik.Stream stream)
		{
			// Streams that are neither audio nor video throw instead of returning false.
			if (stream.getType().Equals(valmebex.mitavik.StreamType.Audio)) {
				return ((valmebex.mitavik.AudioStream) (stream)).getOutputs() == null ||
				((valmebex.mitavik.AudioStream) (stream)).getOutputs().Length == 0;
			}
			else if (stream.getType().Equals(valmebex.mitavik.StreamType.Video)) {
				return ((valmebex.mitavik.VideoStream) (stream)).getOutputs() == null ||
				((valmebex.mitavik.VideoStream) (stream)).getOutputs().Length == 0;
			}
			else {
				throw new java.lang.RuntimeException(new java.lang.Exception("Cannot test whether a stream other than of type Audio and Video has null outputs"));
			}
		}

		/// <summary>
		/// Synchronizes a master stream and all others.
		/// </summary>
		/// <param name="masterStream">The master stream whose synchronizers will be used.</param>
		/// <param name="slaveStreams">The slave streams to synchronize with the master.</param>
		private void doSynchronize(valmebex.mitavik.ISynchronizableStream masterStream, valmebex.mitavik.ISynchronizableStream[] slaveStreams)
		{
			valmebex.mitavik.ISynchronizer[] masterSynchronizers = masterStream.getSynchronizers();

			// Without master synchronizers there is nothing to drive, so only a warning is logged.
			if (masterSynchronizers != null)
			{
				doSynchronize(masterSynchronizers, getSlaveSynchronizers(slaveStreams));
			}
			else
			{
				__log.warn(valmebex.StringExtensions.format("Cannot synchronize master {0} stream {1} rendering. Stream outputs do not contain any synchronizers.", new object[] { masterStream.getType().toString(), masterStream.getId() }));
			}

			// The handler treats element 0 as the master and every later element as a slave. It is
			// registered even when the master had no synchronizers above.
			// The anonymous-method form below does not compile against IAction1; the handler class that
			// stands in Connection.BuildDelegates.cs hands the master's context to the slaves (FRAGMENT is never defined).
#if FRAGMENT
			masterStream.addOnMasterSynchronizeContextReady(delegate(valmebex.mitavik.ISynchronizableStream[] m)
				{
					doSynchronize(m[0].getSynchronizers(), getSlaveSynchronizers(ArrayExtensions.subarray(m, 1, m.Length - 1)));
				}
				);
#else
			masterStream.addOnMasterSynchronizeContextReady(new SynchronizeContextAction(this, slaveStreams));
#endif

			// Slaves are told to synchronize with false and the master last with true. The
			// master's synchronize call still runs when only the warning was logged.
			foreach (valmebex.mitavik.ISynchronizableStream slave in slaveStreams) {
				slave.synchronize(false);
			}

			masterStream.synchronize(true);
		}

		/// <summary>
		/// Processes an IceTransport moving into the Down state.
		/// </summary>
		/// <param name="transport">The IceTransport entering the Down state.</param>
		private void processIceTransportDown(valmebex.mitavik.IceTransport transport)
		{
			__log.debug(valmebex.StringExtensions.format("IceTransport {0} shut down gracefully.", new object[] { transport.getId() }));

			// The anonymous-method form below does not compile (its TransportState/RtpFrame types stand nowhere);
			// the handler class that stands in the Connection pieces carries the same call (FRAGMENT is never defined).
#if FRAGMENT
			transport.removeOnStateChange(delegate (valmebex.mitavik.TransportState state)
				{
					if (transport.getState().Equals(valmebex.mitavik.TransportState.Connected))
						processIceTransportConnected(transport);					
				}
				);
#else
			transport.removeOnStateChange(new IceTransportStateChangeHandler(this));
#endif

			// The anonymous-method form below does not compile (its TransportState/RtpFrame types stand nowhere);
			// the handler class that stands in the Connection pieces carries the same call (FRAGMENT is never defined).
#if FRAGMENT
			transport.removeOnActiveCandidatePairChange(delegate (valmebex.mitavik.IceCandidatePair candidatePair)
				{
					if (transport.getState().Equals(valmebex.mitavik.TransportState.Connected))
						processIceTransportConnected(transport);					
				}
				);
#else
			transport.removeOnActiveCandidatePairChange(new ActiveCandidatePairChangeHandler(this));
#endif

			try
			{
				__streamsForIceTransport.remove(transport.getId());

				valmebex.mitavik.CoreTransport coreTransport = null;
				valmebex.mitavik.Holder holder = new valmebex.mitavik.Holder(null);
				valmebex.mitavik.IceGatherer gatherer = null;

				// A found entry is removed even when its value is null; the gatherer is stopped
				// only when a core transport is present. A missing entry escalates to
				// shutdownOnFailure for this ICE transport.
				bool foundCoreTransport = valmebex.mitavik.HashMapExtensions.tryGetValue(__coreTransportForIceTransport, transport.getId(), holder);
				coreTransport = (valmebex.mitavik.CoreTransport)holder.getValue();

				if (foundCoreTransport) {
					__coreTransportForIceTransport.remove(transport.getId());
					if (coreTransport != null) {
						gatherer = coreTransport.getGatherer();
						// The core transport is unlinked from its gatherer's list before the
						// gatherer is stopped.
						removeFromDictionaryList(__coreTransportsForGatherer, gatherer.getId(), coreTransport);
						stopGatherer(gatherer);
					}
				}
				else
				{
					shutdownOnFailure(new Error(ErrorCode.TransportShutdownFailed, new java.lang.Exception("No Gatherer transport found for Core Transport while shutting down. Will attempt to close all remaining inner transports.")), TransportType.IceTransport, transport.getId());
				}

			}
			catch (System.Exception ex)
			{
				java.lang.Exception e = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
				if (e == null) throw;
				__log.debug(valmebex.StringExtensions.format("No Gatherer transport found for Core Transport while shutting down. Will attempt to close all remaining inner transports.", new object[0]), e);
				shutdownOnFailure(new Error(ErrorCode.TransportShutdownFailed, e), TransportType.IceTransport, transport.getId());
			}
		}

		/// <summary>
		/// Starts an RTP transport for the specified stream.
		/// </summary>
		/// <param name="stream">The stream whose RTP transport will be started.</param>
		/// <param name="protectionProfileCode">The protection profile code for the SRTP transport.</param>
		/// <param name="localKey">The local key for SRTP protection.</param>
		/// <param name="localSalt">The local salt for SRTP protection.</param>
		/// <param name="remoteKey">The remote key for SRTP protection.</param>
		/// <param name="remoteSalt">The remote salt for SRTP protection.</param>
		private void startRtpTransport(valmebex.mitavik.Stream stream, int protectionProfileCode, valmebex.mitavik.DataBuffer localKey, valmebex.mitavik.DataBuffer localSalt, valmebex.mitavik.DataBuffer remoteKey, valmebex.mitavik.DataBuffer remoteSalt)
		{
			// Outgoing packets are protected with the local key and salt and incoming ones with
			// the remote pair. Note that setProtectionParameters below takes the receive
			// parameters first.
			valmebex.mitavik.SrtpProtectionParameters sendParameters = new valmebex.mitavik.SrtpProtectionParameters(protectionProfileCode, localKey, localSalt);
			valmebex.mitavik.SrtpProtectionParameters receiveParameters = new valmebex.mitavik.SrtpProtectionParameters(protectionProfileCode, remoteKey, remoteSalt);

			// Only video and audio streams are handled. Any other stream type returns without
			// starting anything.
			if (stream.getType().Equals(valmebex.mitavik.StreamType.Video))
			{
				valmebex.mitavik.VideoStream videot = (valmebex.mitavik.VideoStream)stream;

				valmebex.mitavik.RtpTransport rtp = videot.getRtpTransport();
				if (rtp == null)
					throw new java.lang.RuntimeException(new java.lang.Exception(valmebex.StringExtensions.format("Could not start RTP transport for stream  {0} of type Video - no RTP Transport assigned.", new object[] {
						stream.getId()
					})));

				rtp.setConnectionId(getId());
				rtp.setStreamId(stream.getId());
				rtp.setMediaStreamType(stream.getType());

				valmebex.mitavik.VideoStream temp0;
				valmebex.mitavik.VideoStream temp1;
				// Each handler captures its own local copy of the stream.
				temp0 = videot;
				// The anonymous-method form below does not compile (its TransportState/RtpFrame types stand nowhere);
				// the handler class that stands in the Connection pieces carries the same call (FRAGMENT is never defined).
#if FRAGMENT
				rtp.addOnReceiveFrame(delegate (valmebex.mitavik.RtpFrame frame)
					{
						processOnReceiveFrame(temp0, frame);
					}
					);
#else
				rtp.addOnReceiveFrame(new VideoFrameHandler(this, temp0));
#endif

				temp1 = videot;
				// The anonymous-method form below does not compile (its TransportState/RtpFrame types stand nowhere);
				// the handler class that stands in the Connection pieces carries the same call (FRAGMENT is never defined).
#if FRAGMENT
				rtp.addOnReceiveControlFrames(delegate (valmebex.mitavik.RtpCompoundControlFrame[] frames)
					{
						processOnReceiveControlFrame(temp1, frames);
					}
					);
#else
				rtp.addOnReceiveControlFrames(new VideoControlFramesHandler(this, temp1));
#endif

				rtp.setParameters(videot.getRtpParameters());
				rtp.getSrtpTransport().setParameters(videot.getRtpParameters());
				rtp.setMaxInputBitrate(videot.getMaxOutputBitrate());
				rtp.getSrtpTransport().setProtectionParameters(receiveParameters, sendParameters);

				// The SRTP listener is started first, then the SRTP transport, and the RTP
				// transport last.
				rtp.getSrtpTransport().getListener().start();
				rtp.getSrtpTransport().start();
				rtp.start();
				return;
			}

			if (stream.getType().Equals(valmebex.mitavik.StreamType.Audio))
			{
				valmebex.mitavik.AudioStream audiot = (valmebex.mitavik.AudioStream)stream;
				valmebex.mitavik.RtpTransport rtp0 = audiot.getRtpTransport();
				if (rtp0 == null)
					throw new java.lang.RuntimeException(new java.lang.Exception(valmebex.StringExtensions.format("Could not start RTP transport for stream  {0} of type Audio - no RTP Transport assigned.", new object[] {
						stream.getId()
					})));

				rtp0.setConnectionId(getId());
				rtp0.setStreamId(stream.getId());
				rtp0.setMediaStreamType(stream.getType());

				valmebex.mitavik.AudioStream temp2;
				valmebex.mitavik.AudioStream temp3;
				temp2 = audiot;
				// The anonymous-method form below does not compile (its TransportState/RtpFrame types stand nowhere);
				// the handler class that stands in the Connection pieces carries the same call (FRAGMENT is never defined).
#if FRAGMENT
				rtp0.addOnReceiveFrame(delegate (valmebex.mitavik.RtpFrame frame)
					{
						processOnReceiveFrame(temp2, frame);
					}
					);
#else
				rtp0.addOnReceiveFrame(new AudioFrameHandler(this, temp2));
#endif

				temp3 = audiot;
				// The anonymous-method form below does not compile (its TransportState/RtpFrame types stand nowhere);
				// the handler class that stands in the Connection pieces carries the same call (FRAGMENT is never defined).
#if FRAGMENT
				rtp0.addOnReceiveControlFrames(delegate (valmebex.mitavik.RtpCompoundControlFrame[] frames)
					{
						processOnReceiveControlFrame(temp3, frames);
					}
					);
#else
				rtp0.addOnReceiveControlFrames(new AudioControlFramesHandler(this, temp3));
#endif
				rtp0.setParameters(audiot.getRtpParameters());
				rtp0.getSrtpTransport().setParameters(audiot.getRtpParameters());
				rtp0.setMaxInputBitrate(audiot.getMaxOutputBitrate());
				rtp0.getSrtpTransport().setProtectionParameters(receiveParameters, sendParameters);

				rtp0.getSrtpTransport().getListener().start();
				rtp0.getSrtpTransport().start();
				rtp0.start();
			}
		}

		/// <summary>
		/// Processes a transport moving into the Down state.
		/// </summary>
		/// <param name="transport">The transport entering the Down state.</param>
		private void processMediaTransportDown(valmebex.mitavik.GardaRaTransport transport)
		{
			// The anonymous-method form below does not compile (its TransportState/RtpFrame types stand nowhere);
			// the handler class that stands in the Connection pieces carries the same call (FRAGMENT is never defined).
#if FRAGMENT
			transport.removeOnStateChange(delegate (valmebex.mitavik.TransportState state)
				{
					if (transport.getState().Equals(valmebex.mitavik.TransportState.Connected))
						processMediaTransportConnected(transport);					
				}
				);
#else
			transport.removeOnStateChange(new MediaTransportStateChangeHandler(this));
#endif

			try
			{
				valmebex.mitavik.Stream stream = null;

				if (transport is valmebex.mitavik.SrtpAudioTransport || transport is valmebex.mitavik.RtpAudioTransport)
				{
					if (__streamForAudioTransport.containsKey(transport.getId()))
					{
						stream = (valmebex.mitavik.Stream)__streamForAudioTransport.get(transport.getId());
						__streamForAudioTransport.remove(transport.getId());

						valmebex.mitavik.AudioStream as0 = (valmebex.mitavik.AudioStream)stream;
						valmebex.mitavik.RtpTransport temp4 = as0.getRtpTransport();
						if (temp4 != null)
						{
							valmebex.mitavik.AudioStream temp5;
							temp5 = as0;
							// The anonymous-method form below does not compile (its TransportState/RtpFrame types stand nowhere);
							// the handler class that stands in the Connection pieces carries the same call (FRAGMENT is never defined).
#if FRAGMENT
							temp4.removeOnReceiveControlFrames(delegate (valmebex.mitavik.RtpCompoundControlFrame[] frames)
								{
									processOnReceiveControlFrame(temp5, frames);
								}
								);
#else
							temp4.removeOnReceiveControlFrames(new AudioControlFramesHandler(this, temp5));
#endif

							valmebex.mitavik.AudioStream temp6 = as0;
							// The anonymous-method form below does not compile (its TransportState/RtpFrame types stand nowhere);
							// the handler class that stands in the Connection pieces carries the same call (FRAGMENT is never defined).
#if FRAGMENT
							temp4.removeOnReceiveFrame(delegate (valmebex.mitavik.RtpFrame frame)
								{
									processOnReceiveFrame(temp6, frame);
								}
								);
#else
							temp4.removeOnReceiveFrame(new AudioFrameHandler(this, temp6));
#endif

							// Only a plain RTP transport is detached from the stream. When an SRTP
							// transport goes down, the stream keeps its RTP transport.
							if (transport is valmebex.mitavik.RtpAudioTransport)
								as0.setRtpTransport(null);
						}
					}
				}
				else if (transport is valmebex.mitavik.SrtpVideoTransport || transport is valmebex.mitavik.RtpVideoTransport)
					if (__streamForVideoTransport.containsKey(transport.getId()))
					{
						stream = (valmebex.mitavik.Stream)__streamForVideoTransport.get(transport.getId());
						__streamForVideoTransport.remove(transport.getId());

						valmebex.mitavik.VideoStream vs = (valmebex.mitavik.VideoStream)stream;
						valmebex.mitavik.RtpTransport temp7 = vs.getRtpTransport();
						if (temp7 != null)
						{
							valmebex.mitavik.VideoStream temp8;
							temp8 = vs;
							// The anonymous-method form below does not compile (its TransportState/RtpFrame types stand nowhere);
							// the handler class that stands in the Connection pieces carries the same call (FRAGMENT is never defined).
#if FRAGMENT
							temp7.removeOnReceiveControlFrames(delegate (valmebex.mitavik.RtpCompoundControlFrame[] frames)
								{
									processOnReceiveControlFrame(temp8, frames);
								}
								);
#else
							temp7.removeOnReceiveControlFrames(new VideoControlFramesHandler(this, temp8));
#endif

							valmebex.mitavik.VideoStream temp9 = vs;
							// The anonymous-method form below does not compile (its TransportState/RtpFrame types stand nowhere);
							// the handler class that stands in the Connection pieces carries the same call (FRAGMENT is never defined).
#if FRAGMENT
							temp7.removeOnReceiveFrame(delegate (valmebex.mitavik.RtpFrame frame)
								{
									processOnReceiveFrame(temp9, frame);
								}
								);
#else
							temp7.removeOnReceiveFrame(new VideoFrameHandler(this, temp9));
#endif
							if (transport is valmebex.mitavik.RtpVideoTransport)
								vs.setRtpTransport(null);
						}
					}

			}
			catch (System.Exception ex)
			{
				java.lang.Exception e = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
				if (e == null) throw;
				var message = valmebex.StringExtensions.format("No Dtls transport found for Reliable Data Transport while shutting down. Will attempt to close all remaining inner transports.", new object[0]);
				__log.error(message, e);
				shutdownOnFailure(new Error(ErrorCode.TransportShutdownFailed, e), TransportType.SctpTransport, transport.getId());
			}
		}

		/// <summary>
		/// Processes an SDP session description.
		/// </summary>
		/// <param name="description">The SDP session description.</param>
		/// <param name="isLocalDescription">Whether the session description is local.</param>
		/// <param name="promise">The processing promise.</param>
		private void processAndSetDescription(valmebex.mitavik.SessionDescription description, bool isLocalDescription, valmebex.mitavik.Promise promise)
		{
			var isLocalDescriptionInt = (isLocalDescription) ? 1 : 0;
			// On failure the connection is shut down and the error is thrown rather than passed to
			// the promise, so the caller sees an exception and the promise is left unsettled.
			valmebex.mitavik.Error processDescriptionError = processDescription(description, isLocalDescriptionInt == 1);
			if (processDescriptionError != null) {
				shutdownOnFailure(processDescriptionError, TransportType.Unset, null);
				if (processDescriptionError.getException() != null) {
					throw new java.lang.RuntimeException(processDescriptionError.getException());
				}
				else {
					throw new java.lang.RuntimeException(new java.lang.Exception(processDescriptionError.toString()));
				}
			}

			// This runs after the description is processed but before it is stored and the
			// signalling state moves.
			verifyDtlsStillNeeded();

			if (isLocalDescriptionInt == 1) {
				setDescription(description, true);
				if (description.getIsOffer()) {
					setSignallingState(valmebex.mitavik.SignallingState.HaveLocalOffer);
				}
				else {
					setSignallingState(valmebex.mitavik.SignallingState.Stable);
					// Any applied answer, local or remote, completes the exchange, so the next
					// createOfferAnswer builds a renegotiation with the same session id and a
					// higher version.
					_originalSignallingExchangeComplete = true;
				}
			}
			else {
				setDescription(description, false);
				if (description.getIsOffer()) {
					setSignallingState(valmebex.mitavik.SignallingState.HaveRemoteOffer);
				}
				else {
					setSignallingState(valmebex.mitavik.SignallingState.Stable);
					_originalSignallingExchangeComplete = true;
				}
			}

			promise.resolve(description);
		}

		/// <summary>
		/// Retrieves the remote <strong><c>SessionDescription</c></strong>.
		/// </summary>
		/// <returns>The <strong><c>SessionDescription</c></strong>.</returns>
		public override valmebex.mitavik.SessionDescription getRemoteDescription()
		{
			return __remoteDescription;
		}

		/// <summary>
		/// Sets the ICE role.
		/// </summary>
		/// <param name="value">The ICE role.</param>
		private void setIceRole(valmebex.mitavik.IceRole value)
		{
			_iceRole = value;
		}

		/// <summary>
		/// Retrieves all ISynchronizers of all streams' supplied ISynchronizableStream array.
		/// </summary>
		/// <param name="streams">The streams to retrieve synchronizers for.</param>
		/// <returns>An array of ISynchronizers, one per stream.</returns>
		private valmebex.mitavik.ISynchronizer[] getSlaveSynchronizers(valmebex.mitavik.ISynchronizableStream[] streams)
		{
			java.util.ArrayList slaveSynchronizerList = new java.util.ArrayList();
			foreach (valmebex.mitavik.ISynchronizableStream stream in streams) {
				// The cast to Stream and hasNullOutputs mean every slave must be an audio or video
				// stream; a data stream makes hasNullOutputs throw. Slaves with no outputs are
				// skipped without a warning.
				if (hasNullOutputs((valmebex.mitavik.Stream) (stream)) == false) {
					valmebex.mitavik.ISynchronizer[] synchronizers = stream.getSynchronizers();
					if (synchronizers != null && synchronizers.Length > 0) {
						valmebex.mitavik.ArrayListExtensions.addRange(slaveSynchronizerList, synchronizers);
					}
					else {
						__log.warn(valmebex.StringExtensions.format("Cannot synchronize slave {0} stream {1} rendering. Stream outputs do not contain any synchronizers.", new object[] { stream.getType().toString(), stream.getId() }));
					}
				}
			}

			// The list is flattened, so the array may hold several synchronizers for one stream or
			// none at all. An empty input gives an empty array.
			return (valmebex.mitavik.ISynchronizer[])slaveSynchronizerList.toArray(new valmebex.mitavik.ISynchronizer[0]);
		}

		/// <summary>
		/// Synchronizes master synchronizer and all slave synchronizers.
		/// </summary>
		/// <param name="masterSynchronizers">The masterSynchronizers to synchronize.</param>
		/// <param name="slaveSynchronizers">The slaveSynchronizers with which to synchronize with the master. </param>
		private void doSynchronize(valmebex.mitavik.ISynchronizer[] masterSynchronizers, valmebex.mitavik.ISynchronizer[] slaveSynchronizers)
		{
			// Each master synchronizer receives the whole slave set, so with two masters every
			// slave is handed to both.
			foreach (valmebex.mitavik.ISynchronizer masterSynchronizer in masterSynchronizers) {
				masterSynchronizer.synchronize(slaveSynchronizers);
			}
		}

		/// <summary>
		/// Retrieves the collection of <strong><c>DtlsCertificate</c></strong>s that can be used for all <strong><c>Connection</c></strong>s.
		/// </summary>
		/// <returns>The default local <strong><c>DtlsCertificate</c></strong>s.</returns>
		public static valmebex.mitavik.DtlsCertificate[] getDefaultLocalDtlsCertificates()
		{
			return valmebex.mitavik.Connection._defaultLocalDtlsCertificates;
		}

		/// <summary>
		/// Retrieves the interval, in seconds, every which a keep-alive activity (such as a CRLF or STUN request) is sent.
		/// </summary>
		/// <returns>The keep-alive interval, in seconds.</returns>
		public virtual int getKeepAliveInterval()
		{
			return __keepAliveInterval;
		}

		/// <summary>
		/// Build stream transports.
		/// </summary>
		/// <returns>An error, if build failed, else null.</returns>
		private valmebex.mitavik.Error buildStreamTransports()
		{
			// The build runs entirely under the connection lock.
			lock (_connectionLock) {
				return doBuildStreamTransports();
			}
		}

		/// <summary>
		/// Commences the gathering process for the supplied core transport.
		/// </summary>
		/// <param name="coreTransport">The core transport to start.</param>
		/// <returns>Whether the gathering was started correctly.</returns>
		private valmebex.mitavik.Error commenceGathering(valmebex.mitavik.CoreTransport coreTransport)
		{
			// This returns null on success and an Error otherwise. The gatherer is started while
			// the connection lock is held.
			lock (_connectionLock) {
				valmebex.mitavik.IceGatherer gatherer = coreTransport.getGatherer();
				// A core transport without a gatherer has not been prepared, so gathering cannot
				// start.
				if (gatherer == null) {
					string errorMessage = "Core transport not prepared prior to commencing to gather.";
					return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.CoreTransportNotPrepared, new java.lang.Exception(errorMessage));
				}

				try
				{
					gatherer.start();
				}
				catch (System.Exception ex)
				{
					java.lang.Exception jex = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
					if (jex == null) throw;
					java.lang.Exception ioex = jex;
					return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.CoreTransportPrepareFailed, ioex);
				}
			}

			return null;
		}

		/// <summary>
		/// Sets the bundle policy, indicating whether incoming media should all arrive on the one transport or not. 
		/// Balanced suggests bundling on the audio and video streams only.
		/// Max suggests bundling on all streams.
		/// MaxCompat suggests bundling on all streams if remote party supports it.
		/// None suggests no bundling.
		/// </summary>
		/// <param name="value">Whether bundle policy is all or none.</param>
		private void setBundlePolicy(valmebex.mitavik.BundlePolicy value)
		{
			_bundlePolicy = value;
		}

		/// <summary>
		/// Sets the multiplex policy, indicating whether a separate port is used for RTCP or both use the RTP port. Multiplex is recommended and strongly encouraged. Require forces the use of multiplex; if the remote party does not also use multiplex, negotiation will fail.
		/// </summary>
		/// <param name="value">Whether multiplex policy is required or not.</param>
		public virtual void setMultiplexPolicy(valmebex.mitavik.MultiplexPolicy value)
		{
			_multiplexPolicy = value;
		}

		/// <summary>
		/// Sets the ICE port range.
		/// </summary>
		/// <param name="value">The ICE port range.</param>
		public virtual void setIcePortRange(valmebex.mitavik.IcePortRange value)
		{
			_icePortRange = value;
		}

		/// <summary>
		/// Sets the ICE address types.
		/// </summary>
		/// <param name="value">The ICE address types.</param>
		public virtual void setIceAddressTypes(valmebex.mitavik.AddressType[] value)
		{
			_iceAddressTypes = value;
		}

		/// <summary>
		/// Sets the amount of time in milliseconds to wait before declaring a TCP connection attempt to have timed out.
		/// </summary>
		/// <param name="value">The length of time, in milliseconds, to wait for a TCP connection before timing out.</param>
		public virtual void setTcpConnectTimeout(int value)
		{
			_tcpConnectTimeout = value;
		}

		/// <summary>
		/// Sets the limit of requests to make to a TURN server before assuming the TURN server is disrupted.
		/// </summary>
		/// <param name="value">The maximum number of requests to make.</param>
		public virtual void setTurnAllocateRequestLimit(int value)
		{
			_turnAllocateRequestLimit = value;
		}

		/// <summary>
		/// Sets the limit of requests to make to a STUN server for before assuming the STUN server is disrupted.
		/// </summary>
		/// <param name="value">The maximum number of requests to make.</param>
		public virtual void setStunBindingRequestLimit(int value)
		{
			_stunBindingRequestLimit = value;
		}

		/// <summary>
		/// Sets the amount of time in milliseconds to wait for a STUN or TURN server to respond before re-sending the request.
		/// </summary>
		/// <param name="value">The amount of time to wait in milliseconds.</param>
		public virtual void setStunRequestTimeout(int value)
		{
			_stunRequestTimeout = value;
		}
	}
}
