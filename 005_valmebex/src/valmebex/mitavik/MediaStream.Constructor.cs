/*
 * Part of MediaStream. The constructor clears the single event fields, creates the listener lists,
 * payload-type lists and format lists, and sets the feedback policies and remote-support flags to
 * their starting values. It then applies defaults through setters and builds the format registries
 * and a table of static RTP payload types. processCachedSettings applies a pending local
 * direction. processControlFrames logs the time to the first decoded frame or forwards control
 * frames to a started RTP transport, and processFrame handles a frame now or queues it, according
 * to the process-frame policy.
 */
using System;
using java.util;

namespace valmebex.mitavik
{
    /// <summary>
    /// Represents a stream.
    /// </summary>
    /// <typeparam name="TIOutput">GardaRaOutput type.</typeparam>
    /// <typeparam name="TIInput">GardaRaInput type.</typeparam>
    /// <typeparam name="TIElement">GardaRaElement type.</typeparam>
    /// <typeparam name="TSource">Source type.</typeparam>
    /// <typeparam name="TSink">Sink type.</typeparam>
    /// <typeparam name="TPipe">Pipe type.</typeparam>
    /// <typeparam name="TTrack">Track type.</typeparam>
    /// <typeparam name="TBranch">Branch type.</typeparam>
    /// <typeparam name="TFrame">Frame type.</typeparam>
    /// <typeparam name="TBuffer">Buffer type.</typeparam>
    /// <typeparam name="TBufferCollection">Buffer collection type.</typeparam>
    /// <typeparam name="TFormat">Format type.</typeparam>
    /// <typeparam name="TFormatCollection">Format collection type.</typeparam>
    public abstract partial class MediaStream : MediaStreamBase, GardaRaOutput, IOutput, IElement, GardaRaElement, GardaRaInput, IInput, ISynchronizableStream
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="valmebex.mitavik.MediaStream&lt;TIOutput, TIOutputCollection, TIInput, TIInputCollection, TIElement, TSource, TSink, TPipe, TTrack, TBranch, TFrame, TBuffer, TBufferCollection, TFormat, TFormatCollection&gt;"/> class.
        /// </summary>
        /// <param name="type">Stream type.</param>
        /// <param name="jitterConfig">Jitter config.</param>
        public MediaStream(StreamType type, JitterConfig jitterConfig) : base(type)
        {
            // Every single-delegate event field starts unset; the matching lists are created
            // further down.
            _onBandwidthAdaptationPolicyChange = null;
            _onMasterSynchronizeContextReady = null;
            _onProcessControlFrames = null;
            _onProcessedFrame = null;
            _onProcessFrame = null;
            _onRaiseControlFrames = null;
            _onRaisedFrame = null;
            _onRaiseFrame = null;
            _onReceiveFrame = null;
            _onSendFrame = null;

            // The input-format lists start empty and get their own lock object alongside them.
            __payloadTypeRegistry = new java.util.ArrayList();
            __inputFormats = new java.util.ArrayList();
            __disabledInputFormats = new java.util.ArrayList();
            __inputFormatsLock = new java.lang.Object();

            // Each feedback policy starts as Negotiated, so the final behaviour depends on what
            // negotiation settles.
            __startedOriginalNegotiation = false;
            __redFecPolicy = RedFecPolicy.Negotiated;
            __nackPolicy = NackPolicy.Negotiated;
            __nackPliPolicy = NackPliPolicy.Negotiated;
            __ccmFirPolicy = CcmFirPolicy.Negotiated;
            // PLI and FIR start enabled locally, while the matching remote flags below start
            // false, so until those flags change processControlFrames passes outbound control
            // frames through filterOutboundControlFrames.
            __nackPliEnabled = true;
            __ccmFirEnabled = true;
            __rembPolicy = RembPolicy.Negotiated;

            __onBandwidthAdaptationPolicyChange = new java.util.ArrayList();
            // 96 to 127 is the dynamic RTP payload type range.
            __rtpPayloadTypeDynamicOffset = 96;
            __rtpPayloadTypeMaxOffset = 127;

            _processingFrame = false;
            // The full fence stops the write of false from being reordered past the writes that
            // follow.
            System.Threading.Thread.MemoryBarrier();

            __onMasterSynchronizeContextReady = new java.util.ArrayList();
            __synchronizationInitialized = false;
            __synchronize = false;
            __synchronizeMaster = false;
            __payloadTypesRegisteredByOtherStreams = new java.util.ArrayList();

            __onProcessControlFrames = new java.util.ArrayList();
            __onRaiseControlFrames = new java.util.ArrayList();
            __onProcessedFrame = new java.util.ArrayList();
            __onProcessFrame = new java.util.ArrayList();
            __onRaisedFrame = new java.util.ArrayList();
            __onRaiseFrame = new java.util.ArrayList();
            __onReceiveFrame = new java.util.ArrayList();
            __onSendFrame = new java.util.ArrayList();
            // General RTCP feedback support is assumed, but each individual mechanism (FIR, NACK,
            // PLI, FEC) starts unsupported.
            __remoteSupportsRtcpFeedback = true;
            __remoteSupportsCcmFir = false;
            __remoteSupportsNack = false;
            __remoteSupportsNackPli = false;
            __remoteSupportsFec = false;
            __remoteSupportedRembPayloadTypes = new java.util.HashMap();

            // -1 lies outside any real bitrate, so it marks that none has been set yet.
            __lastBitrateSet = -1;
            __firSequenceNumber = 0;
            __absoluteSenderTimeLocalDirection = StreamDirection.Unset;
            __absoluteSenderTimeRemoteDirection = StreamDirection.Unset;

            // Synchronous is the default, so processFrame handles frames inline unless the policy
            // is changed.
            __processPolicy = ProcessFramePolicy.Synchronous;

            // These setters run only after the fields above are initialized, so they find their
            // lists and flags already in place.
            setBandwidthAdaptationPolicy(BandwidthAdaptationPolicy.Enabled);
            setMultiplexingSupported(true);
            setJitterConfig(jitterConfig);
            // The starting RTP parameters wrap a new, empty format collection.
            setRtpParameters(new RtpParameters(createMediaFormatCollection()));

            __outputs = createInputCollection(this);
            __inputs = createOutputCollection(this);
            // Local and remote format registries are separate collections, so formats can be
            // recorded for each side independently.
            __localFormatRegistry = createMediaFormatCollection();
            __remoteFormatRegistry = createMediaFormatCollection();

            // Static payload types are keyed by their number as a decimal string, and each format
            // is given that same number, so key "8" maps to PCMA at 8000 Hz with payload type 8.
            // Numbers without an entry, such as 2 or 27, are not in the table.
            java.util.HashMap wellKnownPayloadTypes = new java.util.HashMap();
            HashMapExtensions.add(wellKnownPayloadTypes, "0", createFormat("PCMU", 8000, null, 0));
            HashMapExtensions.add(wellKnownPayloadTypes, "3", createFormat("GSM", 8000, null, 3));
            HashMapExtensions.add(wellKnownPayloadTypes, "4", createFormat("G723", 8000, null, 4));
            HashMapExtensions.add(wellKnownPayloadTypes, "5", createFormat("DVI4", 8000, null, 5));
            HashMapExtensions.add(wellKnownPayloadTypes, "6", createFormat("DVI4", 16000, null, 6));
            HashMapExtensions.add(wellKnownPayloadTypes, "7", createFormat("LPC", 8000, null, 7));
            HashMapExtensions.add(wellKnownPayloadTypes, "8", createFormat("PCMA", 8000, null, 8));
            HashMapExtensions.add(wellKnownPayloadTypes, "9", createFormat("G722", 8000, null, 9));
            HashMapExtensions.add(wellKnownPayloadTypes, "10", createFormat("L16", 44100, null, 10));
            HashMapExtensions.add(wellKnownPayloadTypes, "11", createFormat("L16", 44100, null, 11));
            HashMapExtensions.add(wellKnownPayloadTypes, "12", createFormat("QCELP", 8000, null, 12));
            HashMapExtensions.add(wellKnownPayloadTypes, "13", createFormat("CN", 8000, null, 13));
            HashMapExtensions.add(wellKnownPayloadTypes, "14", createFormat("MPA", 90000, null, 14));
            HashMapExtensions.add(wellKnownPayloadTypes, "15", createFormat("G728", 8000, null, 15));
            HashMapExtensions.add(wellKnownPayloadTypes, "16", createFormat("DVI4", 11025, null, 16));
            HashMapExtensions.add(wellKnownPayloadTypes, "17", createFormat("DVI4", 22050, null, 17));
            HashMapExtensions.add(wellKnownPayloadTypes, "18", createFormat("G729", 8000, null, 18));
            HashMapExtensions.add(wellKnownPayloadTypes, "25", createFormat("CelB", 90000, null, 25));
            HashMapExtensions.add(wellKnownPayloadTypes, "26", createFormat("JPEG", 90000, null, 26));
            HashMapExtensions.add(wellKnownPayloadTypes, "28", createFormat("nv", 90000, null, 28));
            HashMapExtensions.add(wellKnownPayloadTypes, "31", createFormat("H261", 90000, null, 31));
            HashMapExtensions.add(wellKnownPayloadTypes, "32", createFormat("MPV", 90000, null, 32));
            HashMapExtensions.add(wellKnownPayloadTypes, "33", createFormat("MP2T", 90000, null, 33));
            HashMapExtensions.add(wellKnownPayloadTypes, "34", createFormat("H263", 90000, null, 34));
            // The finished table is assigned to the field only after every entry has been added.
            __wellKnownPayloadTypes = wellKnownPayloadTypes;
        }

        #endregion

        #region Methods

#pragma warning disable 108

        protected internal override void processCachedSettings()
        {
            // The base settings are processed first; the direction change is then applied on top
            // of them.
            base.processCachedSettings();

            // The pending local direction is copied in only while a renegotiation is pending;
            // otherwise the current direction is kept.
            if (getRenegotiationPending())
            {
                setLocalDirection(getPendingLocalDirection());
            }
        }

#pragma warning restore 108

        #region onProcessControlFrames

        /// <summary>
        /// Method triggered whenever there is an inbound control frame that needs to be processed. Override to
        /// accept or reject control frames.
        /// </summary>
        /// <param name="controlFrames">Control frames.</param>
        public virtual void processControlFrames(MediaControlFrame[] controlFrames)
        {
            // Only streams that receive act here; a send-only stream, or one with any other
            // direction, ignores control frames entirely.
            if (getDirection() == StreamDirection.ReceiveOnly || getDirection() == StreamDirection.SendReceive)
            {
                // The first FrameDecoded stat frame in the batch ends the call, so no frame in
                // that batch reaches the transport.
                foreach (var controlFrame in controlFrames)
                {
                    var statControlFrame = controlFrame as StatControlFrame;
                    if (statControlFrame != null && statControlFrame.getType() == StatControlFrameType.FrameDecoded)
                    {
                        long connectedTimestamp = getConnectedTimestamp();
                        // For example, if the tick rate is 10,000 ticks per millisecond and the
                        // stat timestamp is 1,500,000 ticks after the connected timestamp, the log
                        // reports 150ms. If the connected timestamp is -1 the log reports 0.
                        int msToFirstFrame = (int)(connectedTimestamp == -1 ? 0 : (statControlFrame.getTimestamp() - connectedTimestamp) / Constants.getTicksPerMillisecond());
                        Log.info(StringExtensions.format("{0} stream {1} for connection {2} took {3}ms to receive first frame.", new object[] { getType().toString(), getId(), getConnectionId(), IntegerExtensions.toString(java.lang.Integer.valueOf(msToFirstFrame)) }));
                        return;
                    }
                }

                // Filtering runs when the remote side lacks either PLI or FIR support; it is
                // skipped only when both are supported.
                if (!__remoteSupportsNackPli || !__remoteSupportsCcmFir)
                {
                    controlFrames = filterOutboundControlFrames(controlFrames);
                }

                // If filtering leaves nothing, no send is attempted.
                if (ArrayExtensions.getLength(controlFrames) > 0)
                {
                    var rtpTransport = getRtpTransport();
                    // Frames are sent only through a transport that exists and is in the Started
                    // state; in any other case they are dropped without error.
                    if (rtpTransport != null && rtpTransport.getState() == MediaTransportState.Started)
                    {
                        rtpTransport.sendControlFrames(controlFrames);
                    }
                }
            }
        }

        #endregion

        #region onProcessFrame

        /// <summary>
        /// <para>
        /// Event triggered when a frame needs to be processed.
        /// </para>
        /// <para>By default, we process frames synchronously. Override this method
        /// and process the frame here to process frames synchronously, or queue a
        /// task to process frames somewhere else (eg. on another thread, or dispatch
        /// queue).</para>
        /// </summary>
        /// <param name="frame">Frame.</param>
        /// <returns>True if the frame was successfully processed. False if the frame could not
        /// be processed because the pipe is not sending.</returns>
        public virtual bool processFrame(MediaFrame frame)
        {
            // With the synchronous policy the result is that of processFrameSync.
            if (getProcessFramePolicy() == ProcessFramePolicy.Synchronous) return processFrameSync(frame);
            else if (getProcessFramePolicy() == ProcessFramePolicy.Asynchronous)
            {
                // The frame is handled later from the dispatch queue, so each buffer is kept
                // before queuing, and the call reports true as soon as the frame is queued, not
                // when it is processed.
                foreach (var buffer in frame.getBuffers()) buffer.keep();
                __dispatchQueue.enqueue(frame);
                return true;
            }
            // Any other policy value leaves the frame unprocessed and returns false.
            return false;
        }

        #endregion

        #endregion
    }
}
