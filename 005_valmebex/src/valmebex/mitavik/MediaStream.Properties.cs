using System;
using valmebex.mitavik.sdp;
using valmebex.mitavik.sdp.rtp;
using valmebex.mitavik.sdp.rtcp;

namespace valmebex.mitavik
{
	/// <summary>
	/// A single media stream.
	/// </summary>
	public abstract partial class MediaStream :

	MediaStreamBase,
	GardaRaOutput,
	IOutput,
	IElement,
	GardaRaElement,
	GardaRaInput,
	IInput,
	ISynchronizableStream
	{
#region Properties

		/// <summary>
		/// Policy regarding upstream management.
		/// </summary>
		public virtual BandwidthAdaptationPolicy getBandwidthAdaptationPolicy()
		{
			return __bandwidthAdaptationPolicy;
		}

		/// <summary>
		/// Disable automatic reports.
		/// </summary>
		public virtual bool getDisableAutomaticReports()
		{
			return _disableAutomaticReports;
		}

		protected internal virtual bool getInjectionAllowed()
		{
			return _injectionAllowed;
		}

		/// <summary>
		/// Jitter buffer configuration.
		/// </summary>
		public virtual JitterConfig getJitterConfig()
		{
			return _jitterConfig;
		}

		/// <summary>
		/// The maximum bitrate (in kb/s) at which media can be received.
		/// </summary>
		public override int getMaxInputBitrate()
		{
			long currentTime = Scheduler.getCurrentTime();
			// Recomputes only when no value is known yet or more than 1000 units of Scheduler time
			// have passed since the last recompute. Because a negative result counts as "no
			// value", a -1 result is recomputed on every call.
			if (__lastBitrateSet < 0 || (currentTime - 1000) > __lastBitrateChange)
			{
				__lastBitrateChange = currentTime;
				// The upstream estimate is divided by 1024 to get kb/s, so 2,048,000 becomes 2000.
				// This is -1 when there is no RTP transport.
				int detected = getRtpTransport() != null ? (int)(getRtpTransport().getEstimatedUpstreamBitrate() / 1024) : -1;
				// Uses the lower of the estimate and the remote bandwidth when both are
				// non-negative, otherwise whichever is known. For example, an estimate of 2000 and
				// a remote bandwidth of 1500 give 1500. With no estimate the remote value is
				// returned, even if it is negative.
				__lastBitrateSet = detected >= 0 ? getRemoteBandwidth() >= 0 ? System.Math.Min(detected, getRemoteBandwidth()) : detected : getRemoteBandwidth();
			}
			return __lastBitrateSet;
		}

		/// <summary>
		/// The maximum bitrate (in kb/s) at which media can be output.
		/// </summary>
		public virtual int getMaxOutputBitrate()
		{
			int min = -1;
			foreach (GardaRaInput output in getOutputs())
			{
				// While min is still negative, the next output's value replaces it. This includes
				// a negative value from that output.
				if (min < 0)
					min = output.getMaxInputBitrate();
				else
				{
					// After that, outputs that report a negative value (unknown) are skipped. With
					// no outputs the result is -1.
					if (output.getMaxInputBitrate() >= 0)
						min = System.Math.Min(output.getMaxInputBitrate(), min);
				}
			}
			return min;
		}

		/// <summary>
		/// Whether or not incoming frames are multiplexed.
		/// </summary>
		public virtual bool getMultiplexed()
		{
			// The stream counts as multiplexed only when there is no separate RTCP transport.
			return (getCoreTransportRtcp() == null);
		}

		/// <summary>
		/// Whether or not the stream is muted.
		/// </summary>
		public override bool getMuted()
		{
			return processGetMuteFromStream();
		}

		/// <summary>
		/// Whether or not the stream is persistent across multiple Connection instances.
		/// </summary>
		public virtual bool getPersistent()
		{
			return false;
		}

		/// <summary>
		/// Get the JSON representation of the pipeline.
		/// </summary>
		public virtual string getPipelineJson()
		{
			// The pieces are joined as plain strings, so each helper must return a valid JSON
			// member fragment.
			return "{ " + getPipelineJsonBase() + ", " + getPipelineJsonInputs() + ", " + getPipelineJsonOutputs() + " }";
		}

		/// <summary>
		/// Get the JSON representation of the pipeline starting at the input.
		/// </summary>
		public virtual string getPipelineJsonFromInput()
		{
			return "{ " + getPipelineJsonBase() + ", " + getPipelineJsonInputs() + " }";
		}

		/// <summary>
		/// Get the JSON representation of the pipeline starting at the output.
		/// </summary>
		public virtual string getPipelineJsonFromOutput()
		{
			return "{ " + getPipelineJsonBase() + ", " + getPipelineJsonOutputs() + " }";
		}

		/// <summary>
		/// Unique identifier of remote media.
		/// </summary>
		public virtual string getRemoteDescriptionMediaId()
		{
			return _remoteDescriptionMediaId;
		}

		/// <summary>
		/// Unique identifier of remote track.
		/// </summary>
		public virtual string getRemoteDescriptionTrackId()
		{
			return _remoteDescriptionTrackId;
		}

		/// <summary>
		/// Remote media.
		/// </summary>
		public virtual RemoteMedia getRemoteMedia()
		{
			return _remoteMedia;
		}

		/// <summary>
		/// Associated remote track.
		/// </summary>
		public virtual MediaTrack getRemoteTrack()
		{
			return _remoteTrack;
		}

		internal virtual MediaStreamStats getStats()
		{
			MediaStreamStats streamStats = new MediaStreamStats();
			streamStats.setId(getId());
			streamStats.setTimestamp(DateExtensions.getUtcNow());
			streamStats.setDirection(getDirection());
			streamStats.setType(getType());
			RtpTransport rtpTransport = getRtpTransport();
			if (rtpTransport != null)
			{
				// Sender stats are gathered only for Send or SendReceive, and only when an RTP
				// transport exists.
				if (getDirection() == StreamDirection.SendOnly || getDirection() == StreamDirection.SendReceive)
				{
					streamStats.setSender(rtpTransport.getSenderStats());
					GardaRaOutput sendTrack = getInput();
					if (sendTrack != null)
					{
						MediaTrackStats trackStats = new MediaTrackStats();
						trackStats.setId(sendTrack.getId());
						trackStats.setTimestamp(DateExtensions.getUtcNow());
						trackStats.setSynchronizationSources(rtpTransport.getLocalSynchronizationSources());
						sendTrack.processStatsFromOutput(trackStats);
						streamStats.getSender().setTrack(trackStats);
					}
				}
				if (getDirection() == StreamDirection.SendReceive || getDirection() == StreamDirection.ReceiveOnly)
				{
					streamStats.setReceiver(rtpTransport.getReceiverStats());
					GardaRaInput receiveTrack = getOutput();
					if (receiveTrack != null)
					{
						MediaTrackStats trackStats = new MediaTrackStats();
						trackStats.setId(receiveTrack.getId());
						trackStats.setTimestamp(DateExtensions.getUtcNow());
						trackStats.setSynchronizationSources(rtpTransport.getRemoteSynchronizationSources());
						// The receive track fields are set to zero first, so any field that
						// processStatsFromInput leaves alone reports zero rather than being unset.
						trackStats.setDetached(false);
						trackStats.setStopped(false);
						trackStats.setFrameWidth(0);
						trackStats.setFrameHeight(0);
						trackStats.setFrameRate(0);
						trackStats.setFramesSent(0L);
						trackStats.setFramesReceived(0L);
						trackStats.setFramesDropped(0L);
						trackStats.setFramesCorrupted(0L);
						trackStats.setFramesDecoded(0L);
						receiveTrack.processStatsFromInput(trackStats);
						streamStats.getReceiver().setTrack(trackStats);
					}
				}
			}
			CoreTransport rtpTransportRtp = getCoreTransportRtp();
			if (rtpTransportRtp != null)
			{
				streamStats.setTransport(rtpTransportRtp.getStats());
				CoreTransport rtpTransportRtcp = getCoreTransportRtcp();
				// RTCP transport stats are reported only when the RTCP transport is a different
				// object from the RTP transport.
				if (rtpTransportRtcp != null && !Global.equals(rtpTransportRtcp, rtpTransportRtp))
					streamStats.getTransport().setRtcpTransport(rtpTransportRtcp.getStats());
			}
			return streamStats;
		}

		/// <summary>
		/// Get synchronizers for the current set of outputs.
		/// </summary>
		public virtual ISynchronizer[] getSynchronizers()
		{
			return findSynchronizers(getOutputs());
		}

		/// <summary>
		/// Increments the full intra request sequence number.
		/// </summary>
		public virtual void incrementFirSequenceNumber()
		{
			// Keeps the sequence number in 0..255, so 255 wraps to 0.
			__firSequenceNumber = (__firSequenceNumber + 1) % 256;
		}

#endregion

#region Methods

		/// <summary>
		/// Change an input format.
		/// </summary>
		public virtual Future changeInputFormat(MediaFormat inputFormat)
		{
			Promise promise = new Promise();
			// The promise is returned as given and is settled by doChangeInputFormat.
			doChangeInputFormat(inputFormat, promise);
			return promise;
		}

		/// <summary>
		/// Close the output.
		/// </summary>
		internal override void close()
		{
			// The base close runs before the RTP transport is cleared.
			base.close();
			setRtpTransport(null);
		}

		/// <summary>
		/// Create an SessionDescriptionProtocol MediaDescription.
		/// </summary>
		public override MediaDescription createSdpMediaDescription(Message sdpMessage, bool supportSdes, bool isOffer, bool renegotiation)
		{
			// initialize parameters
			getRtpParameters().setCanonicalName(getConnectionId());
			// The canonical name is set before the base description is built.
			MediaDescription sdpMediaDescription = base.createSdpMediaDescription(sdpMessage, supportSdes, isOffer, renegotiation);

			if(getMultiplexingSupported()) 
                sdpMediaDescription.addMediaAttribute(new MuxAttribute());

			// handle connection line and attrs
			if (getDirectionCapabilities() != StreamDirection.Inactive)
			{
				// add a=rtcp if necessary
				String address = "0.0.0.0";
				int port = 9;
				// RTCP falls back to the RTP transport when there is no separate RTCP transport.
				CoreTransport rtcpTransport = getCoreTransportRtcp() != null ? getCoreTransportRtcp() : getCoreTransportRtp();
				if (rtcpTransport != null)
				{
					TransportAddress transportAddress = obtainLikelyTransportAddress(rtcpTransport);
					address = transportAddress.getIPAddress();
					port = transportAddress.getPort();
				}
				else
				{
					// With no transport at all, port 0 is advertised with the default address.
					port = 0;
				}
				// A disabled stream always advertises port 0, whatever transport port was found.
				sdpMediaDescription.addMediaAttribute(new valmebex.mitavik.sdp.rtcp.Attribute(getDisabled() ? 0 : port, address));
			}
			// determine direction attributes to use in body
			StreamDirection bodyDirection = (isOffer && getRenegotiationPending()) ? getPendingLocalDirection() : getDirection();
			// On first negotiation the local direction is clamped to the capabilities. Default
			// takes all capabilities, and any request the capabilities cannot serve becomes
			// Inactive.
			if (!renegotiation)
			{
				// determine new local direction
				if (getLocalDirection() == StreamDirection.Unset)
				{
					// use all capabilities by default
					setLocalDirection(getDirectionCapabilities());
				}
				else if (getDirectionCapabilities() == StreamDirection.SendOnly && getLocalDirection() == StreamDirection.ReceiveOnly)
				{
					// limit to supported direction
					setLocalDirection(StreamDirection.Inactive);
				}
				else if (getDirectionCapabilities() == StreamDirection.ReceiveOnly && getLocalDirection() == StreamDirection.SendOnly)
				{
					// limit to supported direction
					setLocalDirection(StreamDirection.Inactive);
				}
				else if (getDirectionCapabilities() == StreamDirection.Inactive)
				{
					// only inactive is supported
					setLocalDirection(StreamDirection.Inactive);
				}
				// determine direction attributes to use in body
				bodyDirection = isOffer ? getLocalDirection() : getDirection();
			}
			// add direction attribute
			sdpMediaDescription.addMediaAttribute(DirectionAttribute.generateDirectionAttribute(bodyDirection));

			// Payload types already in every media section of this message are recorded before
			// registerPayloadTypes runs for this stream.
			MediaDescription[] sdpAllMediaDescriptions = sdpMessage.getMediaDescriptions();
			foreach (MediaDescription sdpExistingMediaDescription in sdpAllMediaDescriptions)
			{
				MapAttribute[] sdpRtpMapAttributes = sdpExistingMediaDescription.getRtpMapAttributes();
				foreach (MapAttribute sdpRtpMapAttribute in sdpRtpMapAttributes)
				{
					__payloadTypesRegisteredByOtherStreams.add(IntegerExtensions.toString(java.lang.Integer.valueOf(sdpRtpMapAttribute.getPayloadType())));
				}
			}

			// register payload types and add rtp maps
			registerPayloadTypes();

			// add type description
			sdpMediaDescription.getMedia().setMediaType(valmebex.mitavik.sdp.MediaType.fromStreamType(getType()));

			// add transmission protocol
			sdpMediaDescription.getMedia().setTransportProtocol(valmebex.mitavik.sdp.rtp.Media.generateRtpProfile(getType(), __remoteSupportsRtcpFeedback, getUseDtls(), !Global.equals(getEncryptionMode(), EncryptionMode.Mki)));
			// The format list comes from obtainFormatDescriptions, separately from the rtpmap
			// attributes added below.
			sdpMediaDescription.getMedia().setFormatDescription(obtainFormatDescriptions());

			valmebex.mitavik.sdp.rtp.MapAttribute lastMap = null;

			// determine what we should send
			bool sendRed = Global.equals(getRedFecPolicy(), RedFecPolicy.Always);
			bool sendNack = Global.equals(getNackPolicy(), NackPolicy.Automatic);
			bool sendNackPli = Global.equals(getNackPliPolicy(), NackPliPolicy.Automatic);
			bool sendCcmFir = Global.equals(getCcmFirPolicy(), CcmFirPolicy.Automatic);

			// This stays true only if every local format has a fixed bitrate. An empty registry
			// leaves it true, so no bandwidth lines are added.
			bool isFixedBitrate = true;
			foreach (MediaFormat format in __localFormatRegistry.getValues())
			{
				isFixedBitrate &= format.getIsFixedBitrate();

				// validate registration
				if (payloadTypeIsRegistered(format.getRegisteredPayloadType()))
				{
					// check if format is fec
					bool isFec = formatIsFec(format.getName());

					// input formats
					if (!isFec || (isFec && sendRed))
					{
						lastMap = new valmebex.mitavik.sdp.rtp.MapAttribute(format.getRegisteredPayloadType(), format.getName(), format.getClockRate(), format.getParameters());
						sdpMediaDescription.addMediaAttribute(lastMap);
						// NACK feedback is attached only to non-FEC formats.
						if (sendNack && !isFec)
						{
							// add mandatory nack
							lastMap.addRelatedRtcpFeedbackAttribute(valmebex.mitavik.sdp.rtcp.FeedbackAttribute.nackAttribute(format.getRegisteredPayloadType()));
						}
						// PLI and FIR feedback are attached only for video streams.
						if (getType() == StreamType.Video)
						{
							// add ccm fir and nack pli
							if (sendNackPli)
								lastMap.addRelatedRtcpFeedbackAttribute(FeedbackAttribute.nackPliAttribute(format.getRegisteredPayloadType()));
							if (sendCcmFir)
								lastMap.addRelatedRtcpFeedbackAttribute(FeedbackAttribute.ccmFirAttribute(format.getRegisteredPayloadType()));
						}
					}

					// add transport independent bandwidth max
					if (!Global.equals(getRembPolicy(), RembPolicy.Disabled) && (!isFec || sendRed))
					{
						lastMap.addRelatedRtcpFeedbackAttribute(FeedbackAttribute.rembAttribute(format.getRegisteredPayloadType()));
					}
				}
			}

			// remove existing bandwidth attributes
			foreach (valmebex.mitavik.sdp.Bandwidth existingBandwidth in sdpMediaDescription.getBandwidths())
			{
				sdpMediaDescription.removeBandwidth(existingBandwidth);
			}

			// Bandwidth lines are written only for variable-bitrate formats with a positive local
			// bandwidth.
			if (!isFixedBitrate && getLocalBandwidth() > 0)
			{
				// add bandwidth requirement
				sdpMediaDescription.addBandwidth(new valmebex.mitavik.sdp.Bandwidth(BandwidthType.getTransportIndependentApplicationSpecificMaximum(), getLocalBandwidth() * 1024));
				sdpMediaDescription.addBandwidth(new valmebex.mitavik.sdp.Bandwidth(BandwidthType.getApplicationSpecific(), getLocalBandwidth()));
			}

			// determine which rtp maps to use
			foreach (valmebex.mitavik.sdp.Attribute sdpRtpMapAttribute in obtainRtpExtMapAttributes(isOffer, renegotiation))
				sdpMediaDescription.addMediaAttribute(sdpRtpMapAttribute);

			return sdpMediaDescription;
		}

		/// <summary>
		/// Destroy the local published stream.
		/// </summary>
		public virtual bool destroy()
		{
			removeOnDirectionChange(new DestroyRtpTransportDirectionAction(this));
			// The control-frame handler can be detached only while the transport is still set.
			if (__rtpTransport != null)
				__rtpTransport.removeOnSendControlFrames(_onProcessControlFrames);
			__outputs.destroy();
			__inputs.destroy();
			return true;
		}

		/// <summary>
		/// Disable an input format.
		/// </summary>
		public virtual Future disableInputFormat(MediaFormat inputFormat)
		{
			Promise promise = new Promise();
			doDisableInputFormat(inputFormat, promise);
			return promise;
		}

		/// <summary>
		/// Enable an input format.
		/// </summary>
		public virtual Future enableInputFormat(MediaFormat inputFormat)
		{
			Promise promise = new Promise();
			doEnableInputFormat(inputFormat, promise);
			return promise;
		}

		/// <summary>
		/// Get list of disabled input formats.
		/// </summary>
		public virtual MediaFormat[] getDisabledInputFormats()
		{
			lock (__inputFormatsLock)
			{
				// The array is built while the lock is held, so the list cannot change during the
				// copy.
				return formatArrayFromList(__disabledInputFormats);
			}
		}

		/// <summary>
		/// Get list of input formats.
		/// </summary>
		public virtual MediaFormat[] getInputFormats()
		{
			lock(__inputFormatsLock)
			{
				// The array is built while the lock is held, so the list cannot change during the
				// copy.
				return formatArrayFromList(__inputFormats);
			}
		}

		/// <summary>
		/// add an event handler to the RaisedFrame event
		/// </summary>
		public virtual void addOnRaisedFrame(IAction1 value)
		{
			// Null handlers are ignored. The dispatching action is created once, on the first add,
			// and handlers are collected in a separate list.
			if (value != null)
			{
				if (_onRaisedFrame == null)
				{
					_onRaisedFrame = new RaisedFrameCallback(this);
				}
				__onRaisedFrame.add(value);
			}
		}

		/// <summary>
		/// add an event handler to the RaiseFrame event
		/// </summary>
		public virtual void addOnRaiseFrame(IAction1 value)
		{
			// Null handlers are ignored. The dispatching action is created once, on the first add.
			if (value != null)
			{
				if (_onRaiseFrame == null)
				{
					_onRaiseFrame = new RaiseFrameCallback(this);
				}
				__onRaiseFrame.add(value);
			}
		}

		/// <summary>
		/// add an event handler to the ReceiveFrame event
		/// </summary>
		public virtual void addOnReceiveFrame(IAction1 value)
		{
			// Null handlers are ignored. The dispatching action is created once, on the first add.
			if (value != null)
			{
				if (_onReceiveFrame == null)
				{
					_onReceiveFrame = new ReceiveFrameCallback(this);
				}
				__onReceiveFrame.add(value);
			}
		}

		/// <summary>
		/// add an event handler to the SendFrame event
		/// </summary>
		public virtual void addOnSendFrame(IAction1 value)
		{
			// Null handlers are ignored. The dispatching action is created once, on the first add.
			if (value != null)
			{
				if (_onSendFrame == null)
				{
					_onSendFrame = new SendFrameHandler(this);
				}
				__onSendFrame.add(value);
			}
		}

#endregion
	}
}
