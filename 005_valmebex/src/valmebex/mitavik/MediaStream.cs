/*
 * Sends media frames from upstream elements out over an RTP transport and keeps a list of enabled
 * and disabled input formats. processFrameSync checks the stream direction and the transport
 * state, copies the frame with only one packetized buffer, and hands it to the transport, raising
 * application callbacks before, during and after the send. The input-format methods share
 * __inputFormatsLock and the _processingFrame flag, so the active input format is changed only
 * after any frame already being sent has finished. Subclasses supply the concrete format and
 * collection types through the abstract members, and a transport reaching Started raises a
 * disabled-change notification and sets the input format.
 */
using System;

namespace valmebex.mitavik
{
	public abstract partial class MediaStream : MediaStreamBase, GardaRaOutput, IOutput, IElement, GardaRaElement, GardaRaInput, IInput, ISynchronizableStream
    {
        #region Fields

        private StreamDirection __absoluteSenderTimeLocalDirection;
        private StreamDirection __absoluteSenderTimeRemoteDirection;
        private BandwidthAdaptationPolicy __bandwidthAdaptationPolicy;
        private bool __ccmFirEnabled;
        private CcmFirPolicy __ccmFirPolicy;
        private java.util.ArrayList __disabledInputFormats;
        private DispatchQueue __dispatchQueue;
        private int __firSequenceNumber;
        private java.util.ArrayList __inputFormats;
        /// <summary>
        /// Guards __inputFormats and __disabledInputFormats; the enable and disable methods below
        /// move a format from one list to the other while holding this lock.
        /// </summary>
        private object __inputFormatsLock;
        private GardaRaOutputCollection __inputs;
        private long __lastBitrateChange;
        private int __lastBitrateSet;
        private MediaFormatCollection __localFormatRegistry;
        private static ILog __log;
        private NackConfig __nackConfig;
        private bool __nackPliEnabled;
        private NackPliPolicy __nackPliPolicy;
        private NackPolicy __nackPolicy;
        private java.util.List __onBandwidthAdaptationPolicyChange;
        private java.util.List __onMasterSynchronizeContextReady;
        private java.util.List __onProcessControlFrames;
        private java.util.List __onProcessedFrame;
        private java.util.List __onProcessFrame;
        private java.util.List __onRaiseControlFrames;
        private java.util.List __onRaisedFrame;
        private java.util.List __onRaiseFrame;
        private java.util.List __onReceiveFrame;
        private java.util.List __onSendFrame;
        private LocalMedia _localMedia;
        private RemoteMedia _remoteMedia;
        private GardaRaInputCollection __outputs;
        private java.util.ArrayList __payloadTypeRegistry;
        private java.util.ArrayList __payloadTypesRegisteredByOtherStreams;
        private ProcessFramePolicy __processPolicy;
        private RedFecConfig __redFecConfig;
        private RedFecPolicy __redFecPolicy;
        private RembPolicy __rembPolicy;
        private MediaFormatCollection __remoteFormatRegistry;
        private java.util.HashMap __remoteSupportedRembPayloadTypes;
        private bool __remoteSupportsCcmFir;
        private bool __remoteSupportsFec;
        private bool __remoteSupportsNack;
        private bool __remoteSupportsNackPli;
        private bool __remoteSupportsRtcpFeedback;
        private RtpHeaderExtensionRegistry __rtpHeaderExtensionRegistry;
        private int __rtpPayloadTypeDynamicOffset;
        private int __rtpPayloadTypeMaxOffset;
        private RtpTransport __rtpTransport;
        private bool __startedOriginalNegotiation;
        private bool __synchronizationInitialized;
        private bool __synchronize;
        private bool __synchronizeMaster;
        private java.util.HashMap __wellKnownPayloadTypes;
        private MediaHeaderExtensionPolicy _absoluteSenderTimePolicy;
        private bool _disableAutomaticReports;
        private bool _injectionAllowed;
        private MediaFormat _inputFormat;
        private JitterConfig _jitterConfig;
        private string _localDescriptionMediaId;
        private string _localDescriptionTrackId;
        private MediaTrack _localTrack;
        private bool _multiplexingSupported;
        private IAction1 _onBandwidthAdaptationPolicyChange;
        private IAction1 _onMasterSynchronizeContextReady;
        private IAction1 _onProcessControlFrames;
        private IAction1 _onProcessedFrame;
        private IAction1 _onProcessFrame;
        private IAction1 _onRaiseControlFrames;
        private IAction1 _onRaisedFrame;
        private IAction1 _onRaiseFrame;
        private IAction1 _onReceiveFrame;
        private IAction1 _onSendFrame;
        private MediaFormat _outputFormat;
        /// <summary>
        /// True while processFrameSync is inside its try block; doChangeInputFormat polls it from
        /// another thread, which is why it is volatile and paired with memory barriers.
        /// </summary>
        private volatile bool _processingFrame;
        private string _remoteDescriptionMediaId;
        private string _remoteDescriptionTrackId;
        private MediaTrack _remoteTrack;
        private RtpParameters _rtpParameters;
        private SynchronizeContext _synchronizeContext;

        #endregion

        #region Methods

        // The subclasses' typed formatArrayFromList, createMediaFormatCollection and createFormat
        // return their own format types; these abstract bridges (the names the subclasses
        // implement) carry the calls made here to them.
        protected internal abstract MediaFormat[] __nf8eb04d6576b891f6f065e0a(java.util.ArrayList al);

        protected internal abstract MediaFormatCollection __n318b804f25158419b18893a2();

        protected internal abstract MediaFormat __ndb79e59e62ce83a54b699d0b(string str1, int i1, string str2, int i2);

        protected internal abstract MediaFormat __ndb79e59e62ce83a54b699d0b(valmebex.mitavik.sdp.rtp.MapAttribute ma);

        /// <summary>
        /// Plain forwarders to the abstract bridges, so callers here use the readable names while
        /// subclasses return their own format types.
        /// </summary>
        protected internal MediaFormat[] formatArrayFromList(java.util.ArrayList al) { return __nf8eb04d6576b891f6f065e0a(al); }

        protected internal MediaFormatCollection createMediaFormatCollection() { return __n318b804f25158419b18893a2(); }

        protected internal abstract GardaRaInputCollection createInputCollection(GardaRaOutput imo);

        protected internal abstract GardaRaOutputCollection createOutputCollection(GardaRaInput imi);

        protected internal MediaFormat createFormat(string str1, int i1, string str2, int i2) { return __ndb79e59e62ce83a54b699d0b(str1, i1, str2, i2); }

        protected internal MediaFormat createFormat(valmebex.mitavik.sdp.rtp.MapAttribute ma) { return __ndb79e59e62ce83a54b699d0b(ma); }

        /// <summary>
        /// Only the Started state is handled; every other transport state is ignored.
        /// </summary>
        private void processRtpTransportStateChange(GardaRaTransport transport)
        {
            MediaTransportState state = transport.getState();
            if (Global.equals(state, MediaTransportState.Started))
            {
                raiseDisabledChange();
                setInputFormat();
            }
        }

        /// <summary>
        /// Returns true only when a frame was handed to the transport. If the process-frame handler
        /// throws, the exception leaves before the try block, so the processed-frame handler is not
        /// raised and the flag is not set for that frame.
        /// </summary>
        private Boolean processFrameSync(MediaFrame frame)
        {
            StreamDirection direction = getDirection();

            if (!Global.equals(direction, StreamDirection.SendOnly) && !Global.equals(direction, StreamDirection.SendReceive))
            {
                // This stream is not sending.
                return false;
            }

            // Raise event to application code.
            IAction1 onProcessFrame = _onProcessFrame;
            if (onProcessFrame != null)
            {
                onProcessFrame.invoke(frame);
            }
            try
            {
                // The barrier publishes the flag before any send work starts, so a thread waiting
                // in doChangeInputFormat cannot miss a frame in flight.
                _processingFrame = true;
                System.Threading.Thread.MemoryBarrier();

                // This check sits inside the try block so that an early return still raises the
                // processed-frame handler and clears the flag in finally.
                RtpTransport rtpTransport = getRtpTransport();
                if (rtpTransport == null || !Global.equals(rtpTransport.getState(), MediaTransportState.Started))
                {
                    // RTP transport is not available.
                    return false;
                }

                // Clone frame to send.
                MediaFrame mframe = frame.clone();
                // The clone's buffers are removed so that only the chosen packetized buffer is
                // sent; the timestamp is set from the source frame.
                mframe.setTimestamp(frame.getTimestamp());
                mframe.removeBuffers();

                // Check for packetized formats.
                for (int i = ArrayExtensions.getLength(frame.getBuffers()) - 1; i >= 0; i--)
                {
                    // The scan runs from the last buffer backwards and keeps only the first
                    // packetized one it meets. For buffers [raw, packetizedA, packetizedB], only
                    // packetizedB is sent.
                    MediaBuffer buffer = frame.getBuffers()[i];
                    if (buffer.getFormat().getIsPacketized())
                    {
                        mframe.addBuffer(buffer);
                        break;
                    }
                }

                // Do not send frame without buffers.
                if (ArrayExtensions.getLength(mframe.getBuffers()) == 0)
                {
                    __log.error("No packetized formats in frame for stream to send.");
                    return false;
                }

                // Raise event to application code.
                IAction1 onSendFrame = _onSendFrame;
                // Handler exceptions are logged and swallowed so that a faulty handler cannot stop
                // the frame from being sent.
                if (onSendFrame != null)
                {
                    try
                    {
                        onSendFrame.invoke(mframe);
                    }
                    catch (java.lang.Exception ex)
                    {
                        Log.error(StringExtensions.format("Exception occurred while raising sent frame to the application code for media stream {0}.", getId()), ex);
                    }
                }

                rtpTransport.sendFrame(mframe);
                // Injection is marked allowed only after a frame has actually reached the
                // transport.
                setInjectionAllowed(true);
                return true;
            }
            finally
            {
                // Raise event to application code.
                IAction1 onProcessedFrame = _onProcessedFrame;
                if (onProcessedFrame != null)
                {
                    try
                    {
                        onProcessedFrame.invoke(frame);
                    }
                    catch (java.lang.Exception ex)
                    {
                        Log.error(StringExtensions.format("Exception occurred while raising processed frame to the application code for media stream {0}.", getId()), ex);
                    }
                }
                // Cleared in finally so that the wait loop in doChangeInputFormat ends on every
                // exit path, whether the method returns early, sends, or throws.
                _processingFrame = false;
                System.Threading.Thread.MemoryBarrier();
            }
        }

        /// <summary>
        /// Does nothing if the format is already enabled and throws if the format is in neither
        /// list. Otherwise the format is moved to the end of the enabled list; the active input
        /// format stays the same.
        /// </summary>
        private void doEnableInputFormat(MediaFormat inputFormat)
        {
		    lock(__inputFormatsLock)
		    {
				if (!__inputFormats.contains(inputFormat))
				{
					if (!__disabledInputFormats.contains(inputFormat))
					{
						throw new java.lang.RuntimeException(new java.lang.Exception("Unrecognized input format."));
					}
					__disabledInputFormats.remove(inputFormat);
					__inputFormats.add(inputFormat);
				}
			}
        }

        /// <summary>
        /// Does nothing if the format is already disabled and throws if the format is in neither
        /// list.
        /// </summary>
        private void doDisableInputFormat(MediaFormat inputFormat)
        {
		    lock (__inputFormatsLock)
		    {
				if (!__disabledInputFormats.contains(inputFormat))
				{
					if (!__inputFormats.contains(inputFormat))
					{
						throw new java.lang.RuntimeException(new java.lang.Exception("Unrecognized input format."));
					}
					__inputFormats.remove(inputFormat);
					__disabledInputFormats.add(inputFormat);

					MediaFormat outputFormat = null;
	                // The replacement is the first remaining enabled format. For example, with
	                // enabled [A, B, C] and A active, disabling A leaves [B, C] and the stream
	                // switches to B.
	                if (ArrayListExtensions.getCount(__inputFormats) > 0)
	                {
	                    outputFormat = (MediaFormat)ArrayListExtensions.getItem(__inputFormats).get(0);
	                }

					// If the disabled format was active, switches to the first remaining enabled
					// format, or to null once every format is disabled. The nested lock in
					// doChangeInputFormat re-enters the same monitor on this thread.
					if (getInputFormat() == inputFormat)
					{
						doChangeInputFormat(outputFormat);
					}
				}
			}
		}

        /// <summary>
        /// A null format is accepted and means no input format. Requesting the current format does
        /// nothing, and any other format must be in the enabled list.
        /// </summary>
        private void doChangeInputFormat(MediaFormat inputFormat)
        {
	    	lock (__inputFormatsLock)
	       	{
				if (getInputFormat() != inputFormat)
				{
					if (inputFormat != null && !__inputFormats.contains(inputFormat))
					{
						throw new java.lang.RuntimeException(new java.lang.Exception("Unrecognized input format."));
					}

					// The format is cleared first, and the thread then sleeps in 1 ms steps until
					// no frame is inside processFrameSync's try block. Only then is the new format
					// set. The lock is held the whole time, so enable and disable calls on other
					// threads wait behind this loop.
					setInputFormat((MediaFormat)null);

					while (_processingFrame)
					{
					    ManagedThread.sleep(1);
					}

					setInputFormat(inputFormat);
				}
			}
		}

        /// <summary>
        /// Pushes the stream's current direction to the transport; does nothing while no transport
        /// is attached.
        /// </summary>
        private void setRtpTransportDirection()
        {
            if (__rtpTransport != null)
            {
                __rtpTransport.setDirection(getDirection());
            }
        }

        #endregion

        #region Properties

        #region inputs

        /// Add an input to this <see cref="MediaStream" />.
        public virtual void addInput(GardaRaOutput input) 
        {
            // A null input is rejected with an exception naming this stream's label, so it never
            // reaches the input collection.
            if (input == null)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception(StringExtensions.format("Cannot add null input to {0}.", getLabel())));
            }
            __inputs.add(input);
        }

        #endregion

        #region utilities

        /// <summary>
        /// A payload type counts as registered when getRegisteredFormat finds a format for that
        /// number.
        /// </summary>
        private Boolean payloadTypeIsRegistered(int payloadType) 
        {
            return getRegisteredFormat(payloadType) != null;
        }

        #endregion

        #endregion
	}
}
