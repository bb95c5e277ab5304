/*
 * Tracks and drives the transport side of a connection's life: it decides when every active
 * stream's topmost transport is up and promotes stream and connection states from Connecting to
 * Connected, starts the core transports when connecting begins, and tears transports down from the
 * top layer toward ICE. Teardown relies on shared dictionaries keyed by transport id, which map
 * reliable, SCTP, audio and video transports to their stream, and ICE, DTLS and gatherer ids to
 * lists of streams or core transports. Down handlers unregister themselves, drop their stream
 * mapping and stop the next layer beneath, with stopStreamCore stopping a core transport only once
 * no other stream still uses its ICE transport. Every teardown path maps a caught .NET exception
 * to a java.lang.Exception, logs it and passes it to shutdownOnFailure; an exception that cannot
 * be mapped is rethrown.
 */
namespace valmebex.mitavik
{
    using System;
    using Base = java.lang;
    public partial class Connection : ConnectionBase
    {
        /// <summary>
        /// Returns true only when every enabled, non-inactive stream has its topmost transport
        /// ready, promoting each passing stream from Connecting to Connected as it goes and then
        /// the connection itself. The scan stops at the first stream that is not ready, so streams
        /// visited earlier keep their promotion even though the method then returns false. With no
        /// streams, or only disabled or inactive ones, the loop does nothing and the connection
        /// moves straight from Connecting to Connected.
        /// </summary>
        private bool processTopTransportConnected()
        {
            object connectionLockLocal;

            // The whole scan and every state change happen under the connection lock, so streams
            // and states cannot change halfway through the check.
            lock (connectionLockLocal = this._connectionLock)
            {
                foreach (Stream stream in this.getStreams())
                {
                    // A stream that is disabled or has direction Inactive matches none of the
                    // three branches and is skipped, so it never blocks readiness and its state is
                    // never promoted here.
                    if (Global.equals(stream.getType(), StreamType.Application) && !stream.getDisabled() && !Global.equals(stream.getDirection(), StreamDirection.Inactive))
                    {
                        DataStream dataStream = (DataStream)(object)stream;
                        DataChannel[] channels = (DataChannel[])dataStream.getChannels();
                        // With no data channels, readiness rests on the SCTP transport alone: a
                        // missing SCTP transport, or one in any state other than Connected, makes
                        // the whole check fail.
                        if (channels == null || ArrayExtensions.getLength((object[])channels) == 0)
                        {
                            SctpTransport sctpTransport = dataStream.getSctpTransport();
                            if (sctpTransport == null)
                            {
                                return false;
                            }
                            else if (!Global.equals(sctpTransport.getState(), SctpTransportState.Connected))
                            {
                                return false;
                            }
                        }
                        // When channels exist, every one of them must be Connected; for example,
                        // two channels with one still Connecting return false. The empty-array
                        // fallback only covers the null case, which has already been checked
                        // above.
                        foreach (DataChannel channel in channels ?? new DataChannel[0])
                        {
                            if (!Global.equals(channel.getState(), DataChannelState.Connected))
                            {
                                return false;
                            }
                        }
                        // Only a stream in Connecting is promoted; a stream already in any other
                        // state is left as it is.
                        if (Global.equals(dataStream.getState(), StreamState.Connecting))
                        {
                            dataStream.setState(StreamState.Connected);
                        }
                    }
                    else if (Global.equals(stream.getType(), StreamType.Audio) && !stream.getDisabled() && !Global.equals(stream.getDirection(), StreamDirection.Inactive))
                    {
                        AudioStream audioStream = (AudioStream)(object)stream;
                        // An audio stream counts as ready only when the whole chain of RTP
                        // transport, SRTP transport and SRTP listener exists and the listener
                        // reports Started; any missing link returns false.
                        RtpTransport rtpTransport = audioStream.getRtpTransport();
                        if (rtpTransport == null)
                        {
                            return false;
                        }
                        SrtpTransport srtpTransport = rtpTransport.getSrtpTransport();
                        if (srtpTransport == null)
                        {
                            return false;
                        }
                        SrtpListener srtpListener = srtpTransport.getListener();
                        if (srtpListener == null)
                        {
                            return false;
                        }
                        if (!Global.equals(srtpListener.getState(), MediaTransportState.Started))
                        {
                            return false;
                        }
                        if (Global.equals(audioStream.getState(), StreamState.Connecting))
                        {
                            audioStream.setState(StreamState.Connected);
                        }
                    }
                    else if (Global.equals(stream.getType(), StreamType.Video) && !stream.getDisabled() && !Global.equals(stream.getDirection(), StreamDirection.Inactive))
                    {
                        VideoStream videoStream = (VideoStream)(object)stream;
                        // Video uses the same readiness chain as audio: RTP transport, then SRTP
                        // transport, then a listener in the Started state.
                        RtpTransport rtpTransport = videoStream.getRtpTransport();
                        if (rtpTransport == null)
                        {
                            return false;
                        }
                        SrtpTransport srtpTransport = rtpTransport.getSrtpTransport();
                        if (srtpTransport == null)
                        {
                            return false;
                        }
                        SrtpListener srtpListener = srtpTransport.getListener();
                        if (srtpListener == null)
                        {
                            return false;
                        }
                        if (!Global.equals(srtpListener.getState(), MediaTransportState.Started))
                        {
                            return false;
                        }
                        if (Global.equals(videoStream.getState(), StreamState.Connecting))
                        {
                            videoStream.setState(StreamState.Connected);
                        }
                    }
                }
                // Reached only when no stream failed the check; the connection moves only from
                // Connecting, so an already Connected connection still makes the method return
                // true.
                if (Global.equals(base.getState(), ConnectionState.Connecting))
                {
                    base.setState(ConnectionState.Connected);
                }
            }
            return true;
        }
        /// <summary>
        /// Handles a reliable data transport going down: it unregisters the down handler, drops the
        /// stream mapped to the transport's id and stops that stream's SCTP transport, which is the
        /// next layer beneath.
        /// </summary>
        private void processReliableDataTransportDown(ReliableTransport transport)
        {
            transport.removeOnStateChange(new ReliableDataTransportDownHandler(this));
            try
            {
                // Any exception from this lookup, from the cast or from stopping SCTP is caught
                // below and turned into a failure shutdown naming the reliable data transport.
                DataStream dataStream = (DataStream)(object)this.__streamForReliableDataTransport.get((object)transport.getId());
                // The mapping is removed before SCTP is stopped, so it is gone even when the stop
                // throws.
                this.__streamForReliableDataTransport.@remove((object)transport.getId());
                SctpTransport sctpTransport = dataStream.getSctpTransport();
                // A data stream without an SCTP transport has nothing beneath it to stop here and
                // is passed over without error.
                if (sctpTransport != null)
                {
                    sctpTransport.stop();
                }
            }

            catch (System.Exception caughtException)
            {
                // MapException turns the caught .NET exception into a java.lang.Exception; a null
                // result means it cannot be mapped, and it is rethrown unchanged.
                Base.Exception mappedException = IKVM.Runtime.ByteCodeHelper.MapException<Base.Exception>(caughtException, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (mappedException == null) throw; else {
                    Base.Exception exception = mappedException;
                    string message = "No Sctp transport found for Reliable Data Transport while shutting down. Will attempt to close all remaining inner transports.";
                    __log.debug(StringExtensions.format(message, new object[0]), exception);
                    // The failure shutdown receives the transport type and id so it can tell which
                    // transport went down.
                    this.shutdownOnFailure(new Error(ErrorCode.ConnectionInternalError, exception), TransportType.ReliableDataTransport, transport.getId());
                    return;
                }
            }
        }
        /// <summary>
        /// Stops the core transport that a stream runs over, unless other streams still share its
        /// ICE transport, in which case this stream is only dropped from the ICE transport's stream
        /// list.
        /// </summary>
        private void stopStreamCore(CoreTransport coreTransport, Stream stream)
        {
            try
            {
                java.util.ArrayList streams = null;
                // iceTransport.getId() is called with no null check, so a core transport without
                // an ICE transport ends up in the catch path.
                IceTransport iceTransport = coreTransport.getIceTransport();
                DtlsTransport dtlsTransport = coreTransport.getDtlsTransport();
                Holder holder = new Holder(null);
                // The core transport is stopped when this lookup fails or when it finds at most
                // one stream. A larger count drops this stream from the list, logs and defers the
                // stop.
                int found = HashMapExtensions.tryGetValue(this.__streamsForIceTransport, iceTransport.getId(), holder) ? 1 : 0;
                streams = (java.util.ArrayList)holder.getValue();
                // For example, a list holding only this stream (count 1) stops the core transport,
                // while a count of 2 takes the else branch and leaves it running for the other
                // stream.
                if (found == 0 || ArrayListExtensions.getCount(streams) <= 1)
                {
                    // The ICE entry is removed before anything is stopped, so later lookups for
                    // this ICE transport find no streams.
                    this.__streamsForIceTransport.@remove((object)iceTransport.getId());
                    if (dtlsTransport != null)
                    {
                        // When DTLS is present it is the only layer stopped here; if stop returns
                        // false, the DTLS down handling is run directly rather than being left to
                        // a state-change event.
                        if (!dtlsTransport.stop())
                        {
                            processDtlsTransportDown(dtlsTransport);
                        }
                        // The return skips the ICE stop below, so this method never stops ICE
                        // itself when a DTLS transport exists.
                        return;
                    }
                    // Without DTLS the ICE transport is stopped directly, and a false result from
                    // stop likewise runs the ICE down handling at once.
                    if (!iceTransport.stop())
                    {
                        processIceTransportDown(iceTransport);
                    }
                }
                else
                {
                    // The stream leaves the shared list, but the core transport stays up for the
                    // streams that remain.
                    removeFromDictionaryList(this.__streamsForIceTransport, iceTransport.getId(), stream);
                    __log.debug(StringExtensions.format("Request to shut down a core transport has been made; however, it is still in use by {0} streams. Waiting for these streams to shut down.", (object)IntegerExtensions.toString(java.lang.Integer.valueOf(ArrayListExtensions.getCount(streams)))));
                }
            }
            catch (System.Exception caughtException)
            {
                Base.Exception mappedException = IKVM.Runtime.ByteCodeHelper.MapException<Base.Exception>(caughtException, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (mappedException == null) throw; else {
                    Base.Exception exception = mappedException;
                    string message = "Could not shut down Dtls transport. Will attempt to shut down ICE transport.";
                    __log.error(StringExtensions.format(message, new object[0]), exception);
                    // This failure names no particular transport, so the type is Unset and the id
                    // is null.
                    this.shutdownOnFailure(new Error(ErrorCode.ConnectionInternalError, exception), TransportType.Unset, null);
                    return;
                }
            }
        }
        /// <summary>
        /// Handles an SCTP transport going down: it drops the data stream mapped to the transport's
        /// id, removes that stream from the DTLS transport's stream list and then stops the
        /// stream's RTP core transport through stopStreamCore.
        /// </summary>
        private void processSctpTransportDown(SctpTransport transport)
        {
            transport.removeOnStateChange(new SctpTransportDownHandler(this));
            try
            {
                DataStream dataStream = (DataStream)(object)this.__streamForSctpTransport.get((object)transport.getId());
                this.__streamForSctpTransport.@remove((object)transport.getId());
                CoreTransport coreTransportRtp = dataStream.getCoreTransportRtp();
                // The RTP core transport and its DTLS transport are used with no null check; if
                // either is missing, the exception goes to the catch below and becomes a failure
                // shutdown naming the SCTP transport.
                removeFromDictionaryList(this.__streamsForDtlsTransport, coreTransportRtp.getDtlsTransport().getId(), dataStream);
                // The DTLS list is updated before the core stop, so the core transport already
                // sees the stream as no longer attached.
                this.stopStreamCore(coreTransportRtp, dataStream);
            }
            catch (System.Exception caughtException)
            {
                Base.Exception mappedException = IKVM.Runtime.ByteCodeHelper.MapException<Base.Exception>(caughtException, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (mappedException == null) throw; else {
                    Base.Exception exception = mappedException;
                    string message = "No Dtls transport found for Reliable Data Transport while shutting down. Will attempt to close all remaining inner transports.";
                    __log.error(StringExtensions.format(message, new object[0]), exception);
                    this.shutdownOnFailure(new Error(ErrorCode.ConnectionInternalError, exception), TransportType.SctpTransport, transport.getId());
                    return;
                }
            }
        }
        public virtual IceRole getIceRole()
        {
            return this._iceRole;
        }
        /// <summary>
        /// Turns off a stream's secondary (RTCP) component once multiplexing is agreed. It drops
        /// the cached component-2 candidates for the given media index, sends RTCP over the RTP
        /// path, detaches RTCP from the RTP core's ICE transport and gatherer, and stops the
        /// separate RTCP core transport.
        /// </summary>
        private void disableSecondaryComponent(Stream stream, int sdpMediaIndex)
        {
            // The loop runs over an array snapshot, so removing entries from the cached candidate
            // list during the loop is allowed.
            foreach (Candidate localCandidateLocal in this.__cachedLocalCandidates.toArray((object[])new Candidate[0]))
            {
                // Component id 2 is the RTCP component in ICE; only candidates of that component
                // for the matching media index are removed, and RTP candidates (component 1) stay.
                if (localCandidateLocal.getSdpMediaIndex() == sdpMediaIndex && localCandidateLocal.getSdpCandidateAttribute().getComponentId() == 2)
                {
                    this.__cachedLocalCandidates.@remove((object)localCandidateLocal);
                }
            }
            stream.eraseLocalCandidatesForSecondaryComponent();
            CoreTransport coreTransportRtcp = stream.getCoreTransportRtcp();
            CoreTransport coreTransportRtp = stream.getCoreTransportRtp();
            // Every stream that is not audio goes to the else branch and is cast to VideoStream.
            if (Global.equals(stream.getType(), StreamType.Audio))
            {
                AudioStream audioStreamLocal = (AudioStream)(object)stream;
                RtpTransport rtpTransport = audioStreamLocal.getRtpTransport();
                if (rtpTransport != null)
                {
                    SrtpTransport srtpTransport = rtpTransport.getSrtpTransport();
                    if (srtpTransport != null)
                    {
                        // Once the RTCP transport is set to the RTP transport, SRTP sends and
                        // receives RTCP over the same transport as RTP.
                        srtpTransport.setRtcpTransport(srtpTransport.getRtpTransport());
                    }
                }
            }
            else
            {
                VideoStream videoStreamLocal = (VideoStream)(object)stream;
                RtpTransport rtpTransport = videoStreamLocal.getRtpTransport();
                if (rtpTransport != null)
                {
                    SrtpTransport srtpTransport = rtpTransport.getSrtpTransport();
                    if (srtpTransport != null)
                    {
                        srtpTransport.setRtcpTransport(srtpTransport.getRtpTransport());
                    }
                }
            }
            // When the RTP core exists, its ICE transport and gatherer are used with no null
            // check, and their RTCP parts are removed.
            if (coreTransportRtp != null)
            {
                IceTransport iceTransport = coreTransportRtp.getIceTransport();
                IceGatherer iceGatherer = coreTransportRtp.getGatherer();
                iceTransport.removeRtcpTransport();
                iceGatherer.removeRtcpGatherer();
            }
            // This block runs only when a separate RTCP core transport exists; without one there
            // is nothing further to stop.
            if (coreTransportRtcp != null)
            {
                __log.debug(StringExtensions.format("Multiplexing is supported for stream {0} of type {1}. Secondary (Rtcp) component will be disabled and related sockets will be closed.", (object)stream.getId(), (object)(Global.equals(stream.getType(), StreamType.Audio) ? "Audio" : (Global.equals(stream.getType(), StreamType.Video) ? "Video" : "Data"))));
                // The stream stops referring to the RTCP core, and the core is removed from the
                // secondary list, so later start or shutdown passes over those lists no longer
                // include it.
                stream.setCoreTransportRtcp(null);
                this.__secondaryCoreTransports.@remove((object)coreTransportRtcp);
                DtlsTransport dtlsTransport = coreTransportRtcp.getDtlsTransport();
                IceTransport iceTransport = coreTransportRtcp.getIceTransport();
                IceGatherer iceGatherer = coreTransportRtcp.getGatherer();
                // All three layers are flagged before any stop, so whichever layer closes first,
                // and whatever it closes beneath it, does not set off the global non-graceful
                // shutdown.
                if (dtlsTransport != null)
                {
                    dtlsTransport.setClosingShouldNotTriggerGlobalNonGracefulShutdown(true);
                }
                if (iceTransport != null)
                {
                    iceTransport.setClosingShouldNotTriggerGlobalNonGracefulShutdown(true);
                }
                if (iceGatherer != null)
                {
                    iceGatherer.setClosingShouldNotTriggerGlobalNonGracefulShutdown(true);
                }
                // Only the topmost layer present is stopped here: DTLS if it exists, otherwise
                // ICE, otherwise the gatherer. For example, with DTLS present, only
                // dtlsTransport.stop() is called.
                if (dtlsTransport != null)
                {
                    dtlsTransport.stop();
                    return;
                }
                if (iceTransport != null)
                {
                    iceTransport.stop();
                    return;
                }
                if (iceGatherer != null)
                {
                    iceGatherer.stop();
                }
            }
        }
        /// <summary>
        /// Handles an SRTP listener going down: it finds the stream mapped to the listener's id,
        /// checking the video map before the audio map, drops that mapping and shuts down the
        /// stream's core transports.
        /// </summary>
        private void processRtpListenerDown(SrtpListener listener)
        {
            listener.removeOnStateChange(new RtpListenerDownHandler(this));
            try
            {
                Stream stream = null;
                if (this.__streamForVideoTransport.containsKey((object)listener.getId()))
                {
                    stream = (Stream)(object)this.__streamForVideoTransport.get((object)listener.getId());
                    this.__streamForVideoTransport.@remove((object)listener.getId());
                }
                else if (this.__streamForAudioTransport.containsKey((object)listener.getId()))
                {
                    stream = (Stream)(object)this.__streamForAudioTransport.get((object)listener.getId());
                    this.__streamForAudioTransport.@remove((object)listener.getId());
                }
                // A listener id found in neither map leaves stream null, and nothing more is done.
                if (stream != null)
                {
                    CoreTransport coreTransportRtp = stream.getCoreTransportRtp();
                    CoreTransport coreTransportRtcp = stream.getCoreTransportRtcp();
                    if (coreTransportRtp != null)
                    {
                        DtlsTransport dtlsTransport = coreTransportRtp.getDtlsTransport();
                        if (dtlsTransport != null)
                        {
                            // The stream leaves the DTLS stream list before its core transports
                            // are stopped, matching the order used for SCTP.
                            removeFromDictionaryList(this.__streamsForDtlsTransport, dtlsTransport.getId(), stream);
                        }
                        // The RTP core is stopped first, and the RTCP core after it, only when the
                        // stream still has a separate one; when no RTP core exists, neither is
                        // stopped.
                        this.stopStreamCore(coreTransportRtp, stream);
                        if (coreTransportRtcp != null)
                        {
                            this.stopStreamCore(coreTransportRtcp, stream);
                        }
                    }
                }
            }
            catch (System.Exception caughtException)
            {
                Base.Exception mappedException = IKVM.Runtime.ByteCodeHelper.MapException<Base.Exception>(caughtException, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (mappedException == null) throw; else {
                    Base.Exception exception = mappedException;
                    string message = "No Dtls transport found for Reliable Data Transport while shutting down. Will attempt to close all remaining inner transports.";
                    __log.error(StringExtensions.format(message, new object[0]), exception);
                    this.shutdownOnFailure(new Error(ErrorCode.ConnectionInternalError, exception), TransportType.SctpTransport, listener.getId());
                    return;
                }
            }
        }
        /// <summary>
        /// Sets a static default shared by all Connection instances; unlike
        /// setLocalDtlsCertificates, this assignment takes no lock.
        /// </summary>
        public static void setDefaultLocalDtlsCertificates(DtlsCertificate[] value)
        {
            Connection._defaultLocalDtlsCertificates = value;
        }
        /// <summary>
        /// Under the connection lock, copies each audio and video stream's RTP header extension
        /// registry and absolute-send-time direction onto that stream's RTP transport. Application
        /// streams are skipped, and the RTP transport is used with no null check.
        /// </summary>
        private void updateRtpHeaderExtensions()
        {
            object connectionLockLocal;

            lock (connectionLockLocal = this._connectionLock)
            {
                foreach (Stream stream in this.getStreams())
                {
                    if (Global.equals(stream.getType(), StreamType.Audio))
                    {
                        AudioStream audioStream = (AudioStream)(object)stream;
                        RtpTransport rtpTransport = audioStream.getRtpTransport();
                        rtpTransport.setRtpHeaderExtensionRegistry(audioStream.getRtpHeaderExtensionRegistry());
                        rtpTransport.setAbsoluteSenderTimeDirection(audioStream.getAbsoluteSenderTimeDirection());
                    }
                    else if (Global.equals(stream.getType(), StreamType.Video))
                    {
                        VideoStream videoStream = (VideoStream)(object)stream;
                        RtpTransport rtpTransport = videoStream.getRtpTransport();
                        rtpTransport.setRtpHeaderExtensionRegistry(videoStream.getRtpHeaderExtensionRegistry());
                        rtpTransport.setAbsoluteSenderTimeDirection(videoStream.getAbsoluteSenderTimeDirection());
                    }
                }
            }
        }
        /// <summary>
        /// Moves the connection from Initializing to Connecting and starts every core transport,
        /// primary ones before secondary ones. It returns false without doing anything when the
        /// state is not Initializing, and also returns false on the first core transport that fails
        /// to start.
        /// </summary>
        private bool beginConnectingToPeer()
        {
            object connectionLockLocal;

            lock (connectionLockLocal = this._connectionLock)
            {
                if (!Global.equals(base.getState(), ConnectionState.Initializing))
                {
                    return false;
                }
                // The state is set to Connecting before any core transport is started, so the
                // state is already Connecting while the transports start.
                base.setState(ConnectionState.Connecting);
                Error error = null;
                java.util.ArrayList arrayList = this.__primaryCoreTransports;
                ArrayListExtensions.addRange(arrayList, (java.lang.Iterable)this.__secondaryCoreTransports);
                java.util.Iterator enumerator = arrayList.iterator();
                while (true)
                {
                    if (!enumerator.hasNext())
                    {
                        break;
                    }
                    CoreTransport coreTransport = (CoreTransport)(object)enumerator.next();
                    error = this.startStreamCore(coreTransport);
                    if (error != null)
                    {
                        // The Failed state and the error log follow only if the move to Failing,
                        // which carries the error, is accepted.
                        if (this.setState(ConnectionState.Failing, error))
                        {
                            __log.error(StringExtensions.format("Cannot start internal transport core: {0}", (object)error.getDescription()));
                            base.setState(ConnectionState.Failed);
                        }
                        // Core transports after the failing one are not started.
                        return false;
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// The instance certificates are written under their own lock, apart from the connection
        /// lock.
        /// </summary>
        public virtual void setLocalDtlsCertificates(DtlsCertificate[] value)
        {
            object dtlsCertificatesLockLocal;

            lock (dtlsCertificatesLockLocal = this.__dtlsCertificatesLock)
            {
                this.__localDtlsCertificates = value;
            }
        }
        public virtual void setPrivateIPAddresses(string[] value)
        {
            this._privateIPAddresses = value;
        }
        public virtual void setPublicIPAddresses(string[] value)
        {
            this._publicIPAddresses = value;
        }
        /// <summary>
        /// Stops every transport of every stream at once, without waiting for each layer to go down
        /// in turn. Handlers are unregistered before each stop, and layers are stopped from the top
        /// down: reliable and SCTP for data streams, then RTP, SRTP and listener for media streams,
        /// then DTLS, ICE and gatherer for both core transports.
        /// </summary>
        private void simpleNonGracefulShutdown()
        {
            foreach (Stream stream in this.getStreams())
            {
                // A data stream stops its reliable transport before SCTP; each stop is guarded by
                // its own null check, so a missing layer does not prevent the next one from
                // stopping.
                if (Global.equals(stream.getType(), StreamType.Application))
                {
                    ReliableTransport reliableTransport = ((DataStream)(object)stream).getReliableDataTransport();
                    if (reliableTransport != null)
                    {
                        reliableTransport.removeOnStateChange(new ShutdownReliableTransportHandler(this));
                        reliableTransport.stop();
                    }
                    SctpTransport sctpTransport = ((DataStream)(object)stream).getSctpTransport();
                    if (sctpTransport != null)
                    {
                        sctpTransport.removeOnStateChange(new SctpTransportStateChangeHandler(this));
                        sctpTransport.stop();
                    }
                }
                else if (Global.equals(stream.getType(), StreamType.Audio))
                {
                    AudioStream audioStream = (AudioStream)(object)stream;
                    // A media stream is disabled and destroyed before its transports stop.
                    audioStream.setDisabled(true);
                    audioStream.destroy();
                    RtpTransport rtpTransport = audioStream.getRtpTransport();
                    if (rtpTransport != null)
                    {
                        rtpTransport.removeOnStateChange(new MediaTransportStateChangeHandler(this));
                        rtpTransport.stop();
                        SrtpTransport srtpTransport = rtpTransport.getSrtpTransport();
                        if (srtpTransport != null)
                        {
                            srtpTransport.removeOnStateChange(new MediaStreamTransportStateChangeAction(this));
                            srtpTransport.stop();
                            SrtpListener srtpListener = srtpTransport.getListener();
                            if (srtpListener != null)
                            {
                                srtpListener.removeOnStateChange(new ProcessSrtpListenerStateChangeDelegate(this));
                                srtpListener.stop();
                            }
                        }
                    }
                }
                else if (Global.equals(stream.getType(), StreamType.Video))
                {
                    VideoStream videoStream = (VideoStream)(object)stream;
                    videoStream.setDisabled(true);
                    videoStream.destroy();
                    RtpTransport rtpTransport = videoStream.getRtpTransport();
                    if (rtpTransport != null)
                    {
                        rtpTransport.removeOnStateChange(new MediaTransportStateChangeHandler(this));
                        rtpTransport.stop();
                        SrtpTransport srtpTransport = rtpTransport.getSrtpTransport();
                        if (srtpTransport != null)
                        {
                            srtpTransport.removeOnStateChange(new MediaStreamTransportStateChangeAction(this));
                            srtpTransport.stop();
                            SrtpListener srtpListener = srtpTransport.getListener();
                            if (srtpListener != null)
                            {
                                srtpListener.removeOnStateChange(new ProcessSrtpListenerStateChangeDelegate(this));
                                srtpListener.stop();
                            }
                        }
                    }
                }
                // These core transport steps run for every stream type, data as well as media.
                CoreTransport coreTransportRtp = stream.getCoreTransportRtp();
                CoreTransport coreTransportRtcp = stream.getCoreTransportRtcp();
                if (coreTransportRtp != null)
                {
                    // The RTCP core is included only when the stream has a separate one; when it
                    // is multiplexed, only the RTP core is stopped.
                    CoreTransport[] coreTransportsPrimary = coreTransportRtcp != null ? new CoreTransport[] {
                        coreTransportRtp,
                        coreTransportRtcp
                    } : new CoreTransport[] {
                        coreTransportRtp
                    };
                    // For each core transport, DTLS is stopped before ICE, and ICE before the
                    // gatherer, each after its handlers are unregistered.
                    foreach (CoreTransport coreTransportLocal in coreTransportsPrimary)
                    {
                        DtlsTransport dtlsTransport = coreTransportLocal.getDtlsTransport();
                        if (dtlsTransport != null)
                        {
                            dtlsTransport.removeOnStateChange(new DtlsTransportStateChangeAction(this));
                            dtlsTransport.stop();
                        }
                        IceTransport iceTransport = coreTransportLocal.getIceTransport();
                        if (iceTransport != null)
                        {
                            iceTransport.removeOnStateChange(new IceTransportStateChangeAction(this));
                            iceTransport.removeOnActiveCandidatePairChange(new ActiveCandidatePairChangeAction(this));
                            iceTransport.stop();
                        }
                        IceGatherer iceGatherer = coreTransportLocal.getGatherer();
                        if (iceGatherer != null)
                        {
                            iceGatherer.removeOnLocalCandidate(new NewLocalCandidateAction(this));
                            iceGatherer.stop();
                        }
                    }
                }
                // The check item is created and added inside the per-stream loop, so the field
                // keeps the one added for the last stream, and a connection with no streams
                // schedules none.
                this.__verifyGatherersDownScheduledItem = new ScheduledItem(new VerifyGatherersDownAction(this), 5000, ScheduledItem.getUnset(), ScheduledItem.getUnset(), 1);
                this.__scheduler.@add(this.__verifyGatherersDownScheduledItem);
            }
        }
        /// <summary>
        /// Stops a gatherer only when no core transport still uses it; it returns false when the
        /// gatherer is still in use and true when the stop was attempted, including when the
        /// attempt failed and was handled below.
        /// </summary>
        private bool doStopGatherer(IceGatherer gatherer)
        {
            try
            {
                java.util.ArrayList coreTransports = null;
                Holder holder = new Holder(null);
                // For example, a gatherer listed with two core transports is left running and the
                // method returns false, while a missing entry or an empty list goes on to stop the
                // gatherer.
                int found = HashMapExtensions.tryGetValue(this.__coreTransportsForGatherer, gatherer.getId(), holder) ? 1 : 0;
                coreTransports = (java.util.ArrayList)holder.getValue();
                if (found != 0 && ArrayListExtensions.getCount(coreTransports) > 0)
                {
                    __log.debug(StringExtensions.format("A request to stop gatherer {0} has been made; however, {1} transports still use it.", (object)gatherer.getId(), (object)IntegerExtensions.toString(java.lang.Integer.valueOf(ArrayListExtensions.getCount(coreTransports)))));
                    return false;
                }
                __log.debug(StringExtensions.format("Shutting down gatherer {0}.", (object)gatherer.getId()));
                gatherer.stop();
            }
            catch (System.Exception caughtException)
            {
                Base.Exception mappedException = IKVM.Runtime.ByteCodeHelper.MapException<Base.Exception>(caughtException, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (mappedException == null) throw; else {
                    Base.Exception exception = mappedException;
                    string message = "No Gatherer transport found for Core Transport while shutting down. Will attempt to close all remaining inner transports.";
                    __log.error(StringExtensions.format(message, new object[0]), exception);
                    // After a failure shutdown naming the gatherer, the method still falls through
                    // and returns true.
                    this.shutdownOnFailure(new Error(ErrorCode.ConnectionInternalError, exception), TransportType.Gatherer, gatherer.getId());
                }
            }
            return true;
        }
    }
}
