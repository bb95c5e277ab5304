/*
 * Implements the RTP and RTCP layer between media frames and an SrtpTransport. Outgoing frames get
 * sequence numbers, RTP timestamps, the local SSRC and a payload type, are kept in a send buffer
 * for NACK retransmission, and may be wrapped in RED with extra ULPFEC packets before the SRTP
 * transport sends them. Incoming frames are mapped onto sender-report timing and update loss and
 * jitter counters, then pass through the NACK buffer, FEC recovery and the jitter buffer before
 * being raised. Outgoing RTCP is completed with a report and SDES and filled with local
 * statistics. Incoming RTCP drives round-trip time, FEC activation, retransmission,
 * keyframe-request throttling and a bandwidth estimator that alternates between idle and
 * collecting windows on two scheduled items.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace valmebex.mitavik
{
    /// <summary>
    /// Represents a transport for sending and receiving RTP.
    /// </summary>
    internal abstract class RtpTransport : MediaTransport
    {
        #region Fields

        private static ILog __log;

        /// <summary>
        /// When this is SendReceive or SendOnly, each packet prepared for sending, resent from the
        /// send buffer or prepared for resend gets a one-byte abs-send-time header extension
        /// stamped with the current time.
        /// </summary>
        private StreamDirection __absoluteSenderTimeDirection;
        private RtpBandwidthEstimator __bandwidthEstimator;
        /// <summary>
        /// Set from the first received frame, together with the next field, and never reset; they
        /// anchor the conversion of later RTP timestamps into local system timestamps in
        /// doReceiveFrame.
        /// </summary>
        private long __baseReceiveSystemTimestamp;
        private long __baseReceiveTimestamp;
        /// <summary>
        /// Only changed by incrementFecSequenceNumber, which wraps it to 0 at 65536.
        /// </summary>
        private int __currentFecSequenceNumber;
        /// <summary>
        /// 0 means not yet known. It is latched from the first frame prepared for sending or, in
        /// doSendControlFrames, from the first configured local source, and is then stamped into
        /// RTP headers and RTCP frames.
        /// </summary>
        private long __currentLocalSynchronizationSource;
        /// <summary>
        /// Counts up without wrapping and is stored in a buffer's sequence-number array, unlike the
        /// 16-bit RTP sequence number kept in the next-but-two field.
        /// </summary>
        private int __currentMediaSequenceNumber;
        /// <summary>
        /// Payload type of the last received RTP packet, -1 until one arrives; getCodecStats uses
        /// it for receiver statistics.
        /// </summary>
        private int __currentReceivePayloadType;
        /// <summary>
        /// 0 until the first RTP packet arrives. That packet's SSRC is kept, and its arrival also
        /// seeds the minimum and maximum receive counters.
        /// </summary>
        private long __currentRemoteSynchronizationSource;
        private int __currentRtpSequenceNumber;
        /// <summary>
        /// Payload type of the last non-injected packet sent, -1 until then; it selects the format
        /// reported in sender statistics.
        /// </summary>
        private int __currentSendPayloadType;
        /// <summary>
        /// Passed as both timing values of the scheduled item that opens a bandwidth collection
        /// window; the next-but-one field does the same for the item that closes it.
        /// </summary>
        private int __delayToStartCollectingBWData;
        private StreamDirection __direction;
        private int __durationOfBWDataCollection;
        /// <summary>
        /// Reusable output list for the FEC receiver; it is cleared before each call to
        /// processReceivedFec.
        /// </summary>
        private LinkedList __fecBuffer;
        /// <summary>
        /// While true, remote REMB values and RTCP loss fractions are not fed to the bandwidth
        /// estimator. It starts true and is false only between startCollectingBWStats and the next
        /// processBandwidthStats.
        /// </summary>
        private bool __ignoreStats;
        /// <summary>
        /// Totals seen at the previous report, so validateReportControlFrame can derive the packets
        /// expected and received during the last interval alone.
        /// </summary>
        private long __lastExpectedPacketCount;
        /// <summary>
        /// Sequence number and time of the last accepted inbound FIR, -1 until one is accepted;
        /// doReceiveControlFrames uses them to filter repeated FIRs.
        /// </summary>
        private int __lastFirReceiveSequenceNumber;
        private long __lastFirReceiveSystemTimestamp;
        /// <summary>
        /// Sequence number and time of the last FIR sent, -1 until one is sent; doSendControlFrames
        /// uses them to hold back repeats.
        /// </summary>
        private int __lastFirSendSequenceNumber;
        private long __lastFirSendSystemTimestamp;
        /// <summary>
        /// Shared by processReportBlock and both NACK statistics methods, so whichever of them
        /// fires a network-condition check restarts the window for all three.
        /// </summary>
        private long __lastNackNetworkConditionReportSystemTimestamp;
        /// <summary>
        /// Shared by the sent and received NACK debug logs; resetting it in one restarts the
        /// one-second window for the other as well.
        /// </summary>
        private long __lastNackReportSystemTimestamp;
        /// <summary>
        /// Times of the last PLI sent and accepted, -1 until the first; both are compared against
        /// getKeyFrameDelayTicks.
        /// </summary>
        private long __lastPliReceiveSystemTimestamp;
        private long __lastPliSendSystemTimestamp;
        private long __lastReceivedPacketCount;
        /// <summary>
        /// Transit of the previous RTP packet in RTP timestamp units; the change from one packet to
        /// the next feeds the jitter estimate.
        /// </summary>
        private long __lastReceiveTransit;
        private long __lastReportSentSystemTimestamp;
        /// <summary>
        /// NTP timestamp of the latest received sender report and the local stopwatch time it
        /// arrived; they become the LSR and DLSR fields of outgoing report blocks.
        /// </summary>
        private long __lastSenderReportNtpTimestamp;
        private long __lastSenderReportSystemTimestamp;
        /// <summary>
        /// Lowest and highest extended sequence numbers received, -1 before the first packet; their
        /// span gives the expected packet count.
        /// </summary>
        private long __maxReceivedPacketIndex;
        private long __minReceivedPacketIndex;
        /// <summary>
        /// Earliest RTP timestamp and local time seen on receive; they form the origin from which
        /// packet arrival is converted into RTP units.
        /// </summary>
        private long __minReceivedRtpTimestamp;
        private long __minReceivedSystemTimestamp;
        private int __nackNetworkConditionReportingInterval;
        private int __nackReportingInterval;
        /// <summary>
        /// Per-window NACK counters and the counts above which a poor or critical network warning
        /// is logged for received and sent NACKs.
        /// </summary>
        private int __nacksReceivedDuringInterval;
        private int __nacksReceivedDuringIntervalCriticalNetworkWarning;
        private int __nacksReceivedDuringIntervalPoorNetworkWarning;
        private int __nacksReceivedDuringNetworkConditionInterval;
        private int __nacksSentDuringInterval;
        private int __nacksSentDuringIntervalCriticalNetworkWarning;
        private int __nacksSentDuringIntervalPoorNetworkWarning;
        private int __nacksSentDuringNetworkConditionInterval;
        /// <summary>
        /// Converts between stopwatch ticks and full or compact NTP timestamps for sender reports
        /// and round-trip time.
        /// </summary>
        private NetworkTimeProtocol __networkTimeProtocol;
        /// <summary>
        /// Next sequence numbers to read from the NACK buffer, -1 until the first frame arrives;
        /// nackBufferReadFrameCallback advances them.
        /// </summary>
        private int __nextNackBufferRtpSequenceNumber;
        private long __nextNackBufferSequenceNumber;
        /// <summary>
        /// Registered control-frame send handlers; the composite action in _onSendControlFrames
        /// walks this list.
        /// </summary>
        private java.util.List __onSendControlFrames;
        /// <summary>
        /// Guards the receive counters shared between updateRtpReceiverStatistics and
        /// validateReportControlFrame, which may run on different threads.
        /// </summary>
        private object __receiveCountsLock;
        /// <summary>
        /// Smoothed interarrival jitter in RTP timestamp units.
        /// </summary>
        private double __receiveJitter;
        private double __receiveSamplesPerTick;
        /// <summary>
        /// Two sender-report points, pairing NTP time in ticks with an RTP timestamp, that define a
        /// line mapping received RTP timestamps to NTP ticks. The ready flag is set only once the
        /// slope and offset are computed.
        /// </summary>
        private long __referenceReceiveNtpTimestampTicks1;
        private long __referenceReceiveNtpTimestampTicks2;
        private double __referenceReceiveOffset;
        private volatile bool __referenceReceiveReady;
        private long __referenceReceiveRtpTimestamp1;
        private long __referenceReceiveRtpTimestamp2;
        private double __referenceReceiveSlope;
        /// <summary>
        /// Reference taken from the first non-injected packet that carries a system timestamp;
        /// validateSRControlFrame uses it to synthesize sender-report timestamps. The ready flag
        /// stays false until it is captured.
        /// </summary>
        private int __referenceSendClockRate;
        private volatile bool __referenceSendReady;
        private int __referenceSendSamplesPerMillisecond;
        private long __referenceSendSystemTimestamp;
        private long __referenceSendTimestamp;
        /// <summary>
        /// One second of stopwatch ticks; sendReportIfNeeded sends an automatic report once this
        /// much time has passed since the last one.
        /// </summary>
        private int __reportIntervalInTicks;
        /// <summary>
        /// Counts report blocks processed; FEC switching is only considered after RedFecConfig's
        /// minimum number of reports.
        /// </summary>
        private int __reportsReceived;
        /// <summary>
        /// Weight of the previous value in the smoothed round-trip time; set to 0.75 in the static
        /// constructor.
        /// </summary>
        private static double __roundTripTimeAlpha;
        /// <summary>
        /// Round-trip thresholds in milliseconds above which processReportBlock logs poor or
        /// critical network conditions.
        /// </summary>
        private int __roundTripTimeCriticalWarning;
        private int __roundTripTimePoorWarning;
        /// <summary>
        /// Round-trip time in milliseconds derived from report blocks, -1 until a block carrying an
        /// LSR has been processed.
        /// </summary>
        private int __roundTripTimeRR;
        /// <summary>
        /// Random offset added to every outgoing RTP timestamp, so the first value on the wire does
        /// not start at the frame timestamp.
        /// </summary>
        private int __rtpTimestampOffset;
        /// <summary>
        /// First frame timestamp passed to getRtpTimestamp, -1 until then; later RTP timestamps are
        /// measured from it.
        /// </summary>
        private long __sendBaseTimestamp;
        /// <summary>
        /// Makes the missing-SystemTimestamp warning log only once per transport.
        /// </summary>
        private volatile bool __systemTimestampWarned;

        /// <summary>
        /// When 0 or more, getRoundTripTime returns this value instead of any measured one; -1
        /// turns the override off.
        /// </summary>
        private int __testRoundTripTime;
        private bool _disableAutomaticReports;
        private FecProducer _fecProducer;
        private FecReceiver _fecReceiver;
        private AtomicLong _firsReceived;
        private AtomicLong _firsSent;

        /// <summary>
        /// Loss in each direction. The inbound value is computed locally for outgoing report
        /// blocks. The outbound value is copied from the cumulative loss in the remote peer's
        /// report blocks.
        /// </summary>
        private int _inboundPacketsLostRtp;
        private JitterBuffer _jitterBuffer;
        private JitterConfig _jitterConfig;
        private NackBuffer _nackBuffer;
        private NackConfig _nackConfig;
        private AtomicLong _nacksReceived;
        private AtomicLong _nacksSent;

        private AtomicLong _octetsReceivedRtcp;
        private AtomicLong _octetsReceivedRtp;
        private AtomicLong _octetsSentRtcp;
        private AtomicLong _octetsSentRtp;
        private IAction1 _onSendControlFrames;

        private int _outboundPacketsLostRtp;
        private AtomicLong _packetsDiscarded;
        private AtomicLong _packetsReceivedRtcp;
        private AtomicLong _packetsReceivedRtp;
        private AtomicLong _packetsSentRtcp;
        private AtomicLong _packetsSentRtp;

        private AtomicLong _plisReceived;
        private AtomicLong _plisSent;
        /// <summary>
        /// Switched by processReportBlock according to reported loss; while true, processSendFec
        /// wraps outgoing media in RED and adds FEC packets.
        /// </summary>
        private bool _redFecActivated;
        private RedFecConfig _redFecConfig;
        private RtpHeaderExtensionRegistry _rtpHeaderExtensionRegistry;
        private RtpSendBuffer _sendBuffer;
        private SrtpTransport _srtpTransport;

        private StreamType _type;

        /// <summary>
        /// Scheduled callbacks for REMB dispatch (video only) and for opening and closing bandwidth
        /// collection windows. Whatever runs them is outside this class.
        /// </summary>
        internal ScheduledItem _dispatchRembSI;
        internal ScheduledItem _processBandwidthStatsSI;
        internal ScheduledItem _startCollectingBWStatsSI;

        #endregion

        #region Constructors

        // The subclasses' static constructors call this; calling it runs this class's.
        internal static void ensureInitialized() { }

        /// <summary>
        /// Creates a new instance of RtpTransport.
        /// </summary>
        public RtpTransport(object lockObject, StreamType streamType, NackConfig nackConfig, RedFecConfig redFecConfig, JitterConfig jitterConfig, bool disableAutomaticReports) : base(lockObject)
        {
            // Fields are reset here rather than in their declarations. Throughout, -1 marks a
            // timestamp, sequence number or reference that has not been seen yet, and 0 marks an
            // unknown SSRC.
            __onSendControlFrames = new java.util.ArrayList();
            _onSendControlFrames = null;
            __sendBaseTimestamp = -1;
            __absoluteSenderTimeDirection = StreamDirection.Unset;
            __direction = StreamDirection.Inactive;
            __reportsReceived = 0;
            __lastPliSendSystemTimestamp = -1;
            __lastFirSendSystemTimestamp = -1;
            __lastFirSendSequenceNumber = -1;
            __lastPliReceiveSystemTimestamp = -1;
            __lastFirReceiveSystemTimestamp = -1;
            __lastFirReceiveSequenceNumber = -1;
            __nackReportingInterval = 1000;
            __nackNetworkConditionReportingInterval = 10000;
            __nacksSentDuringInterval = 0;
            __nacksSentDuringNetworkConditionInterval = 0;
            __lastNackReportSystemTimestamp = -1;
            __lastNackNetworkConditionReportSystemTimestamp = -1;
            __nacksReceivedDuringInterval = 0;
            __nacksReceivedDuringNetworkConditionInterval = 0;
            __nextNackBufferSequenceNumber = -1;
            __nextNackBufferRtpSequenceNumber = -1;
            __nacksSentDuringIntervalPoorNetworkWarning = 200;
            __nacksSentDuringIntervalCriticalNetworkWarning = 1500;
            __nacksReceivedDuringIntervalPoorNetworkWarning = 200;
            __nacksReceivedDuringIntervalCriticalNetworkWarning = 1500;
            __roundTripTimePoorWarning = 300;
            __roundTripTimeCriticalWarning = 750;
            __networkTimeProtocol = new NetworkTimeProtocol(0);
            __lastReportSentSystemTimestamp = -1;
            // Automatic reports go out at most once per second of stopwatch ticks.
            __reportIntervalInTicks = Constants.getTicksPerSecond();
            __receiveCountsLock = new Object();
            __referenceSendTimestamp = -1;
            __referenceSendSystemTimestamp = -1;
            __referenceSendClockRate = -1;
            __referenceSendSamplesPerMillisecond = -1;
            __referenceSendReady = false;
            __referenceReceiveNtpTimestampTicks1 = -1;
            __referenceReceiveRtpTimestamp1 = -1;
            __referenceReceiveNtpTimestampTicks2 = -1;
            __referenceReceiveRtpTimestamp2 = -1;
            __referenceReceiveSlope = -1;
            __referenceReceiveOffset = -1;
            __referenceReceiveReady = false;
            // Issued after the volatile ready flags are cleared, so a thread that reads them sees
            // the reset state before any later update.
            System.Threading.Thread.MemoryBarrier();
            __baseReceiveSystemTimestamp = -1;
            __baseReceiveTimestamp = -1;
            // Random RTP timestamp offset; getRtpTimestamp adds it before reducing modulo 2^32.
            __rtpTimestampOffset = LockedRandomizer.next(65535, int.MaxValue);
            __minReceivedPacketIndex = -1;
            __maxReceivedPacketIndex = -1;
            __lastReceivedPacketCount = 0;
            __lastExpectedPacketCount = 0;
            __lastReceiveTransit = 0;
            __receiveJitter = 0;
            __lastSenderReportNtpTimestamp = 0;
            __lastSenderReportSystemTimestamp = 0;
            __minReceivedRtpTimestamp = -1;
            __minReceivedSystemTimestamp = -1;
            __receiveSamplesPerTick = -1;
            __currentLocalSynchronizationSource = 0;
            __currentRemoteSynchronizationSource = 0;
            __currentSendPayloadType = -1;
            __currentReceivePayloadType = -1;
            __currentMediaSequenceNumber = 0;
            // Both RTP and FEC sequence numbers start at 512 plus a random value drawn with a
            // bound of 65536 - 1024.
            __currentRtpSequenceNumber = LockedRandomizer.next((1<<16) - (1<<10)) + (1<<9);
            __currentFecSequenceNumber = LockedRandomizer.next((1<<16) - (1<<10)) + (1<<9);
            __fecBuffer = new LinkedList();
            // Bandwidth statistics are ignored until the first collection window opens.
            __ignoreStats = true;
            __delayToStartCollectingBWData = 3000;
            __durationOfBWDataCollection = 10000;
            __testRoundTripTime = -1;
            __roundTripTimeRR = -1;
            __bandwidthEstimator = new RtpBandwidthEstimator();

            setType(streamType);
            setNackConfig(nackConfig);
            setRedFecConfig(redFecConfig);
            setJitterConfig(jitterConfig);
            _disableAutomaticReports = disableAutomaticReports;
            setOctetsSentRtp(new AtomicLong());
            setPacketsSentRtp(new AtomicLong());
            setOctetsSentRtcp(new AtomicLong());
            setPacketsSentRtcp(new AtomicLong());
            setOctetsReceivedRtp(new AtomicLong());
            setPacketsReceivedRtp(new AtomicLong());
            setOctetsReceivedRtcp(new AtomicLong());
            setPacketsReceivedRtcp(new AtomicLong());
            setNacksSent(new AtomicLong());
            setNacksReceived(new AtomicLong());
            setPlisSent(new AtomicLong());
            setPlisReceived(new AtomicLong());
            setFirsSent(new AtomicLong());
            setFirsReceived(new AtomicLong());
            setPacketsDiscarded(new AtomicLong());

            // The send and NACK buffers exist only when NACK buffering is enabled. getNackEnabled
            // checks the same flag, so every path that uses the buffers is guarded by it.
            if(!nackConfig.getDisableBuffering())
            {
                setSendBuffer(new RtpSendBuffer(getType().toString(), getNackConfig().getSendBufferLength()));
                // The NACK buffer gets a factory that calls the subclass's createFormatArray, so
                // it can allocate frame arrays of the right concrete type.
                setNackBuffer(new NackBuffer(getType().toString(), getNackConfig().getReceiveBufferLength(), new CallbackFunctionDelegate<int, MediaFrame[]>(
                    "valmebex.mitavik.RtpTransport<TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.createFormatArray",
                    (size) => { return createFormatArray(size); }
                )));
            }

            // REMB is only scheduled for video streams; for other types _dispatchRembSI stays
            // null.
            if(streamType.Equals(StreamType.Video))
            {
                // The callback is wrapped with an identifier string and fires sendRemb with the
                // timing values 1000 and 1000.
                _dispatchRembSI = new ScheduledItem(
                    new CallbackActionDelegate<ScheduledItem>("valmebex.mitavik.RtpTransport<TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.sendRemb", (item) => { sendRemb(item); }),
                    1000,
                    1000,
                    ScheduledItem.getUnset(),
                    ScheduledItem.getUnset()
                );
            }
            // Opens a collection window after the start delay; startCollectingBWStats then
            // suspends this item and resumes the closing item.
            _startCollectingBWStatsSI = new ScheduledItem(
                new CallbackActionDelegate<ScheduledItem>("valmebex.mitavik.RtpTransport<TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.startCollectingBWStats", (item) => { startCollectingBWStats(item); }),
                __delayToStartCollectingBWData,
                __delayToStartCollectingBWData,
                ScheduledItem.getUnset(),
                ScheduledItem.getUnset()
            );
            // Closes a collection window after its duration; processBandwidthStats suspends this
            // item and resumes the opening one, so the two take turns.
            _processBandwidthStatsSI = new ScheduledItem(
                new CallbackActionDelegate<ScheduledItem>("valmebex.mitavik.RtpTransport<TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.processBandwidthStats", (item) => { processBandwidthStats(item); }),
                __durationOfBWDataCollection,
                __durationOfBWDataCollection,
                ScheduledItem.getUnset(),
                ScheduledItem.getUnset()
            );
            // Starts suspended, so the first event in the cycle is the opening of a window, never
            // its processing.
            _processBandwidthStatsSI.setSuspended(true);
        }

        /// <summary>
        /// With alpha 0.75, each new round-trip sample moves the smoothed value a quarter of the
        /// way; for example, 100 ms then a 200 ms sample gives 125 ms.
        /// </summary>
        static RtpTransport()
        {
            __log = Log.getLogger(typeof(RtpTransport));
            __roundTripTimeAlpha = 0.75;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Lets the NACK buffer allocate frame arrays of the subclass's frame type without this
        /// class knowing that type.
        /// </summary>
        public abstract MediaFrame[] createFormatArray(int i);

        /// <summary>
        /// Remove OnSendControlFrames.
        /// </summary>
        /// <param name="value">The value.</param>
        public virtual void removeOnSendControlFrames(IAction1 value)
        {
            // A delegate with an id is swapped for the registered delegate with the same id, so a
            // newly built wrapper with a matching id removes the original entry.
            IActionDelegate1 valueDelegate = value as IActionDelegate1;
            if (valueDelegate != null)
            {
                IAction1 found = Global.findIActionDelegate1WithId(__onSendControlFrames, valueDelegate.getId());
                if (found != null)
                {
                    value = found;
                }
            }
            __onSendControlFrames.remove(value);
            // Once the last handler is gone, the composite action is dropped, and
            // doSendControlFrames skips the invoke step.
            if(__onSendControlFrames.size() == 0)
                _onSendControlFrames = null;
        }

        /// <summary>
        /// Returns the bandwidth estimator's current upstream estimate as is.
        /// </summary>
        internal virtual long getEstimatedUpstreamBitrate()
        {
            return __bandwidthEstimator.getEstimatedUpstreamBitrate();
        }

        /// <summary>
        /// Get a snapshot of the instantaneous sender statistics.
        /// </summary>
        /// <return>A snapshot of the instantaneous sender statistics.</return>
        public virtual MediaSenderStats getSenderStats()
        {
            // Sender statistics report the feedback received from the remote side (NACK, PLI and
            // FIR) along with RTP bytes and packets sent. The codec entry is null until a
            // non-injected packet has been sent with a negotiated payload type.
            MediaSenderStats stats = new MediaSenderStats();
            stats.setId(getId());
            stats.setTimestamp(DateExtensions.getUtcNow());
            stats.setSynchronizationSource(__currentLocalSynchronizationSource);
            stats.setCodec(getCodecStats(false));
            stats.setNackCount(getNacksReceived().getValue());
            stats.setPliCount(getPlisReceived().getValue());
            stats.setFirCount(getFirsReceived().getValue());
            stats.setBytesSent(getOctetsSentRtp().getValue());
            stats.setPacketsSent(getPacketsSentRtp().getValue());
            stats.setRoundTripTime(getRoundTripTime());
            return stats;
        }

        /// <summary>
        /// Get a snapshot of the instantaneous receiver statistics.
        /// </summary>
        /// <return>A snapshot of the instantaneous receiver statistics.</return>
        public virtual MediaReceiverStats getReceiverStats()
        {
            // Receiver statistics count the feedback sent by this side and the RTP traffic
            // received; the codec entry is null until a packet with a negotiated payload type has
            // been received.
            CodecStats codecStats = getCodecStats(true);
            MediaReceiverStats stats = new MediaReceiverStats();
            stats.setId(getId());
            stats.setTimestamp(DateExtensions.getUtcNow());
            stats.setSynchronizationSource(__currentRemoteSynchronizationSource);
            stats.setCodec(codecStats);
            stats.setNackCount(getNacksSent().getValue());
            stats.setPliCount(getPlisSent().getValue());
            stats.setFirCount(getFirsSent().getValue());
            stats.setBytesReceived(getOctetsReceivedRtp().getValue());
            stats.setPacketsReceived(getPacketsReceivedRtp().getValue());
            stats.setPacketsLost(getInboundPacketsLostRtp());
            stats.setPacketsDiscarded(getPacketsDiscarded().getValue());
            // Converts jitter from RTP units to milliseconds with the codec clock rate; for
            // example, 450 units at 90000 Hz is 1000 * 450 / 90000 = 5 ms. Without codec stats it
            // reports 0.
            stats.setJitter(codecStats != null ? (int)(1000.0 * __receiveJitter / codecStats.getClockRate()) : 0);
            return stats;
        }

        /// <summary>
        /// Gets the underlying Srtp transport.
        /// </summary>
        /// <return>The underlying Srtp transport.</return>
        public virtual SrtpTransport getSrtpTransport()
        {
            return _srtpTransport;
        }

        /// <summary>
        /// Add OnSendControlFrames.
        /// </summary>
        /// <param name="value">The value.</param>
        public virtual void addOnSendControlFrames(IAction1 value)
        {
            // A null handler is ignored. The composite action is created once on the first add and
            // then reused.
            if (value != null)
            {
                if (_onSendControlFrames == null)
                {
                    _onSendControlFrames = new CallbackAction<MediaControlFrame[]>((controlFrames) => {
                        // Iterates over a snapshot array, so handlers added or removed while
                        // frames are being dispatched do not disturb the loop.
                        foreach(IAction1 action in __onSendControlFrames.toArray())
                        {
                            action.invoke(controlFrames);
                        }
                    });
                }
                __onSendControlFrames.add(value);
            }
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <param name="value">The value.</param>
        public virtual void setDirection(StreamDirection value)
        {
            __direction = value;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <param name="value">The value.</param>
        public virtual void setTestRoundTripTime(int value)
        {
            __testRoundTripTime = value;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <param name="value">The value.</param>
        public virtual void setSrtpTransport(SrtpTransport value)
        {
            _srtpTransport = value;
        }
        internal virtual void setRtpHeaderExtensionRegistry(RtpHeaderExtensionRegistry value)
        {
            _rtpHeaderExtensionRegistry = value;
        }

        internal virtual void setAbsoluteSenderTimeDirection(StreamDirection value)
        {
            __absoluteSenderTimeDirection = value;
        }

        /// <summary>
        /// Closes a collection window under __lock. It stops stats from feeding the estimator,
        /// hands the sent and received octet counters to the estimator for processing, and re-arms
        /// the opening item.
        /// </summary>
        private void processBandwidthStats(ScheduledItem item)
        {
            lock(__lock)
            {
                _processBandwidthStatsSI.setSuspended(true);
                __ignoreStats = true;
                __bandwidthEstimator.processBandwidthStats(getOctetsSentRtp(), getOctetsReceivedRtp());
                _startCollectingBWStatsSI.setSuspended(false);
            }
        }

        private void sendRemb(ScheduledItem item)
        {
            // Chooses the REMB bitrate. With both a maximum input bitrate and a downstream
            // estimate, it takes the smaller; for example, an estimate of 800000 and a maximum of
            // 500000 gives 500000. Otherwise it takes whichever is set, and the estimate may be
            // -1.
            long[] remoteSourcesArray = getRemoteSynchronizationSources();
            long bitrate = -1L;
            if (getMaxInputBitrate() > -1 && __bandwidthEstimator.getEstimatedDownstreamBitrate() > -1L)
                bitrate = MathAssistant.min(__bandwidthEstimator.getEstimatedDownstreamBitrate(), getMaxInputBitrate());
            else
            {
                if (getMaxInputBitrate() > -1)
                    bitrate = getMaxInputBitrate();
                else
                    bitrate = __bandwidthEstimator.getEstimatedDownstreamBitrate();
            }
            // Nothing is sent unless the chosen bitrate is positive, so REMB stays silent while
            // neither value is known.
            if (bitrate > 0)
            {
                RembControlFrame frame = new RembControlFrame(bitrate, remoteSourcesArray);
                if (__log.getIsVerboseEnabled())
                    __log.verbose(StringExtensions.format("RTP Transport: Dispatching {0}", frame.toString()));
                sendControlFrames(frame);
            }
        }

        /// <summary>
        /// Called by the NACK buffer when it decides to request retransmission; the NACK goes
        /// straight into the normal RTCP send path.
        /// </summary>
        private void nackBufferReadNackCallback(GenericNackControlFrame nack)
        {
            sendControlFrames(nack);
            // The sent-NACK counters and warnings are updated only when debug logging is enabled.
            if (__log.getIsDebugEnabled())
                updateNackSenderStatistics();
        }

        /// <summary>
        /// Called for each frame the NACK buffer releases in order. The next expected numbers move
        /// one past it; the RTP number wraps, so 65535 is followed by 0.
        /// </summary>
        private void nackBufferReadFrameCallback(MediaFrame frame)
        {
            __nextNackBufferSequenceNumber = frame.getBuffer().getSequenceNumber() + 1;
            __nextNackBufferRtpSequenceNumber = MathAssistant.mod(frame.getBuffer().getRtpSequenceNumber() + 1, (1 << 16));
            processReceiveFec(frame);
        }

        private void processReceiveFec(MediaFrame frame)
        {
            // Without FEC, or for non-RED payloads, the frame goes directly to the jitter stage.
            if (!getFecEnabled())
                processJitterBuffer(frame);
            else
            {
                if (StringExtensions.isEqual(frame.getBuffer().getFormat().getName(), MediaFormat.getRedName(), StringComparison.Ordinal))
                {
                    // Created lazily on the first RED packet.
                    if (_fecReceiver == null)
                        _fecReceiver = new FecReceiver();
                    // The FEC receiver needs header and payload in one contiguous buffer, so the
                    // RTP header is written into a pooled buffer and the payload is copied after
                    // it.
                    RtpPacketHeader redPacketHeader = frame.getBuffer().getRtpHeader();
                    int headerLength = redPacketHeader.calculateHeaderLength();
                    DataBuffer dataBuffer = frame.getBuffer().getDataBuffer();
                    DataBuffer copy = DataBufferPool.getInstance().take(headerLength + dataBuffer.getLength());
                    redPacketHeader.writeTo(copy, 0);
                    copy.write(dataBuffer, headerLength);
                    // When the receiver reports the packet as accepted, it is drained into
                    // __fecBuffer. In this branch the RED frame itself is not passed on; only the
                    // packets the receiver emits are.
                    if(_fecReceiver.addReceivedRedPacket(headerLength, redPacketHeader.getSequenceNumber(), copy, copy.getLength(), getNegotiatedPayloadTypeByFullName(MediaFormat.getUlpFecName())))
                    {
                        __fecBuffer.clear();
                        _fecReceiver.processReceivedFec(__fecBuffer);
                        foreach(DataBuffer fecPayload in __fecBuffer.toList().toArray())
                        {
                            // Each emitted packet is a full RTP packet. Its header is parsed to
                            // find the negotiated format, and a frame is rebuilt through the SRTP
                            // transport from the bytes after the header.
                            RtpPacketHeader fecPacketHeader = RtpPacketHeader.readFrom(fecPayload);
                            MediaFormat format = getNegotiatedFormat(fecPacketHeader.getPayloadType());
                            if (format == null)
                                __log.warn(StringExtensions.format("Unknown packet type of {0} received from Fec.", fecPacketHeader.getPayloadType()));
                            else
                            {
                                MediaFrame reconstructedMediaFrame = getSrtpTransport().generateFrame(fecPacketHeader, fecPayload.subset(fecPacketHeader.calculateHeaderLength()), format);
                                if(reconstructedMediaFrame != null)
                                    processJitterBuffer(reconstructedMediaFrame);
                            }
                            // Pooled buffers emitted by the FEC receiver are returned to the pool
                            // once they have been processed.
                            if (fecPayload.getIsPooled())
                                fecPayload.free();
                        }
                    }
                }
                else
                    processJitterBuffer(frame);
            }
        }

        /// <summary>
        /// A compound RTCP array counts as one received packet, and its size is the sum of its
        /// frames' buffer lengths. A null array is ignored.
        /// </summary>
        private void updateRtcpReceiverStatistics(MediaControlFrame[] frames)
        {
            if(frames != null)
            {
                int octets = 0;
                foreach (MediaControlFrame frame in frames)
                {
                    octets += frame.getDataBuffer().getLength();
                }
                getOctetsReceivedRtcp().add(octets);
                getPacketsReceivedRtcp().increment();
            }
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual StreamType getType()
        {
            return _type;
        }

        /// <summary>
        /// Processes a report block from the remote side: round-trip time, loss-based bandwidth,
        /// NACK retransmission timeout, network warnings, FEC switching and outbound loss.
        /// </summary>
        private void processReportBlock(ReportBlock block)
        {
            __reportsReceived++;
            // Round-trip time needs the LSR field, and 0 means the remote side has not received a
            // sender report yet.
            if (block.getLastSenderReportTimestamp() > 0)
            {
                long lsr = __networkTimeProtocol.compactNtpToTicks(block.getLastSenderReportTimestamp());
                // DLSR is in units of 1/65536 second; for example, 32768 becomes half a second of
                // ticks.
                long dlsr = block.getDelaySinceLastSenderReport() * Constants.getTicksPerSecond() / 65536L;
                // The current time is sent through compact NTP and back, so it is on the same
                // 65536-second wrapping scale as LSR.
                long receiveTimestamp = __networkTimeProtocol.compactNtpToTicks(__networkTimeProtocol.ticksToCompactNtp(ManagedStopwatch.getTimestamp()));
                // When the compact clock has wrapped since LSR, one full 65536-second period is
                // added so the difference stays positive.
                if(receiveTimestamp < lsr)
                {
                    receiveTimestamp += (65536 * Constants.getTicksPerSecond());
                }
                // Round trip is arrival minus LSR minus the remote holding time DLSR, converted
                // from ticks to milliseconds.
                long tempRR = receiveTimestamp - lsr - dlsr;
                long roundTripTime = tempRR / Constants.getTicksPerMillisecond();
                // The first sample is taken as is; later ones are smoothed with
                // __roundTripTimeAlpha.
                if (__roundTripTimeRR == -1)
                    __roundTripTimeRR = (int)roundTripTime;
                else
                    __roundTripTimeRR = (int)(__roundTripTimeAlpha * __roundTripTimeRR + (1f - __roundTripTimeAlpha) * roundTripTime);
                if(!__ignoreStats)
                {
                    double percentLost = (double)block.getPercentLost();
                    __bandwidthEstimator.updateLossBasedEstimatedAvailableBandwidth(percentLost, true);
                }
                // The NACK buffer's retransmission timeout follows getRoundTripTime, which may be
                // a test or ICE value rather than the one just computed.
                if (getNackEnabled())
                    getNackBuffer().setRetransmissionTimeout(getRoundTripTime());
                long currentTimestamp = ManagedStopwatch.getTimestamp();
                // On the first call the stored time may still be -1, which makes the elapsed
                // interval large enough for the check to fire at once.
                long intervalMs = (currentTimestamp - __lastNackNetworkConditionReportSystemTimestamp) / Constants.getTicksPerMillisecond();
                if (intervalMs > __nackNetworkConditionReportingInterval)
                {
                    if (getRoundTripTime() > __roundTripTimeCriticalWarning)
                        __log.warn(StringExtensions.format("Critical network condition detected! Round trip time exceeding {0}ms.", getRoundTripTime()));
                    else if (getRoundTripTime() > __roundTripTimePoorWarning)
                        __log.warn(StringExtensions.format("Poor network condition detected! Round trip time exceeding {0}ms.", getRoundTripTime()));
                    __lastNackNetworkConditionReportSystemTimestamp = currentTimestamp;
                }
            }
            // FEC switching only happens when FEC is configured and enough reports have arrived.
            // The same threshold is used both ways: at or above it FEC turns on, below it FEC
            // turns off.
            if (__reportsReceived > getRedFecConfig().getMinimumReportsBeforeFec() && getFecEnabled())
            {
                if (!getRedFecActivated() && block.getPercentLost() * 100.0 >= getRedFecConfig().getActivationThreshold())
                {
                    __log.info(StringExtensions.format("Activating FEC for RTP Transport '{0}'.", getId()));
                    setRedFecActivated(true);
                }
                if (getRedFecActivated() && block.getPercentLost() * 100.0 < getRedFecConfig().getActivationThreshold())
                {
                    __log.info(StringExtensions.format("Deactivating FEC for RTP Transport '{0}'.", getId()));
                    setRedFecActivated(false);
                }
            }
            // The remote peer's cumulative loss describes the packets this side sent.
            setOutboundPacketsLostRtp(block.getCumulativeNumberOfPacketsLost());
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual AtomicLong getPlisReceived()
        {
            return _plisReceived;
        }

        /// <summary>
        /// Get key frame delay (ticks).
        /// </summary>
        /// <return>Key frame delay (ticks).</return>
        public virtual int getKeyFrameDelayTicks()
        {
            // Keyframe requests are spaced two round trips apart, for example 150 ms RTT gives 300
            // ms of ticks. While RTT is unknown (-1), one second is used.
            if (getRoundTripTime() >= 0)
                return 2 * getRoundTripTime() * Constants.getTicksPerMillisecond();
            return 1000 * Constants.getTicksPerMillisecond();
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual AtomicLong getFirsReceived()
        {
            return _firsReceived;
        }

        /// <summary>
        /// Compares 8-bit FIR sequence numbers across wraparound. For example, 2 after 250 gives
        /// -248 + 256 = 8 (newer), and 250 after 2 gives 248 - 256 = -8 (older).
        /// </summary>
        private int getFirSequenceNumberDelta(int sequenceNumber, int lastSequenceNumber)
        {
            int delta = (int)(sequenceNumber - lastSequenceNumber);
            if (delta < -128)
            {
                delta += 256;
            }
            else if (delta > 128)
            {
                delta -= 256;
            }
            return delta;
        }

        private void processGenericNack(GenericNackControlFrame genericNack)
        {
            // Each entry names a lost packet id and a bitmap of following losses. The id is
            // resent, then each set bit k resends id + k modulo 65536, so id 65535 with bit 1
            // resends packet 0.
            GenericNack[] genericNacks = genericNack.getGenericNacks();
            int inPacketId;
            for(int i = 0; i < genericNacks.Length; i++)
            {
                GenericNack gNack = genericNacks[i];
                // Statistics count only packets actually found and resent; doReceiveControlFrames
                // adds one more count per NACK frame.
                if (resendRtpPacket(gNack.getPacketId()))
                    updateNackReceiverStatistics();
                inPacketId = gNack.getPacketId();
                for (int k = 1; k <= gNack.getLostPacketIdPlusLength(); k++)
                {
                    if (gNack.getLostPacketIdPlus(k))
                    {
                        if (resendRtpPacket(MathAssistant.mod(inPacketId + k, (1 << 16))))
                            updateNackReceiverStatistics();
                    }
                }
            }
        }

        /// <summary>
        /// Counts a received NACK, logs the per-second tally at debug level, and every
        /// network-condition interval warns when the window's count passes the critical or poor
        /// threshold, then resets it.
        /// </summary>
        private void updateNackReceiverStatistics()
        {
            __nacksReceivedDuringInterval++;
            __nacksReceivedDuringNetworkConditionInterval++;
            getNacksReceived().increment();
            long currentTimestamp = ManagedStopwatch.getTimestamp();
            // The first call starts the one-second window at the current time; the
            // network-condition timestamp is not initialised here, so its first check fires at
            // once when it is still -1.
            if (__lastNackReportSystemTimestamp == -1)
                __lastNackReportSystemTimestamp = currentTimestamp;
            // Elapsed time in milliseconds, compared with __nackReportingInterval (1000).
            long intervalSeconds = (currentTimestamp - __lastNackReportSystemTimestamp) / Constants.getTicksPerMillisecond();
            if (intervalSeconds > __nackReportingInterval)
            {
                __log.debug(StringExtensions.format("Received {0} generic NACKs in the last {1}ms.", __nacksReceivedDuringInterval, intervalSeconds));
                __nacksReceivedDuringInterval = 0;
                __lastNackReportSystemTimestamp = currentTimestamp;
            }
            long intervalMs = (currentTimestamp - __lastNackNetworkConditionReportSystemTimestamp) / Constants.getTicksPerMillisecond();
            if (intervalMs > __nackNetworkConditionReportingInterval)
            {
                if (__nacksReceivedDuringNetworkConditionInterval > __nacksReceivedDuringIntervalCriticalNetworkWarning)
                    __log.warn(StringExtensions.format("Critical network condition detected! NACKs sent exceeding critical threshold ({0}:{1}).", intervalMs, __nacksReceivedDuringIntervalCriticalNetworkWarning));
                else if (__nacksReceivedDuringNetworkConditionInterval > __nacksReceivedDuringIntervalPoorNetworkWarning)
                    __log.warn(StringExtensions.format("Poor network condition detected! Large numbers of NACKs being sent ({0}:{1}).", intervalMs, __nacksReceivedDuringIntervalPoorNetworkWarning));
                __nacksReceivedDuringNetworkConditionInterval = 0;
                __lastNackNetworkConditionReportSystemTimestamp = currentTimestamp;
            }
        }

        private void processRembControlFrame(RembControlFrame frame)
        {
            if (__log.getIsVerboseEnabled())
                __log.verbose(StringExtensions.format("RTP Transport: Received {0}", frame.toString()));
            // REMB values reach the estimator only inside a collection window; the lock keeps the
            // check consistent with the scheduled window changes.
            lock (__lock)
            {
                if (!__ignoreStats)
                {
                    __bandwidthEstimator.processUplinkBandwidthFromRemoteRemb(frame.getBitrate());
                }
            }
        }

        /// <summary>
        /// Builds a new array without the PLI or FIR frames flagged as too frequent. A flag applies
        /// to the whole batch, so every PLI or FIR in the array is removed when its flag is set.
        /// </summary>
        private MediaControlFrame[] filterInboundControlFrames(MediaControlFrame[] controlFrames, bool filterPli, bool filterFir)
        {
            List<MediaControlFrame> filteredFrames = new List<MediaControlFrame>();
            foreach (MediaControlFrame frame in controlFrames)
            {
                if (filterPli && frame is PliControlFrame)
                {
                    if (__log.getIsVerboseEnabled())
                        __log.verbose(StringExtensions.format("Discarding inbound PLI control frame (too frequent, RTT={0}).", getRoundTripTime()));
                }
                else if (filterFir && frame is FirControlFrame)
                {
                    if (__log.getIsVerboseEnabled())
                        __log.verbose(StringExtensions.format("Discarding inbound FIR control frame (too frequent, RTT={0}).", getRoundTripTime()));
                }
                else
                    filteredFrames.Add(frame);
            }
            return filteredFrames.ToArray();
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        public virtual void updateRtpReceiverStatistics(RtpPacketHeader header, long sequenceNumber, int clockRate, int receivedPacketSize)
        {
            lock (__receiveCountsLock)
            {
                long systemTimestamp = ManagedStopwatch.getTimestamp();
                // The first packet fixes the remote SSRC, seeds the minimum and maximum indices
                // and the timing origin, and fixes samples per tick from that packet's clock rate.
                if (__currentRemoteSynchronizationSource == 0)
                {
                    __currentRemoteSynchronizationSource = header.getSynchronizationSource();
                    __minReceivedRtpTimestamp = header.getTimestamp();
                    __minReceivedSystemTimestamp = systemTimestamp;
                    __minReceivedPacketIndex = sequenceNumber;
                    __maxReceivedPacketIndex = sequenceNumber;
                    __receiveSamplesPerTick = (double)clockRate / Constants.getTicksPerSecond();
                }
                __currentReceivePayloadType = header.getPayloadType();
                // Minima and maxima use the extended sequence number from the caller, so
                // wraparound of the 16-bit field does not reset the expected count.
                __minReceivedRtpTimestamp = MathAssistant.min(header.getTimestamp(), __minReceivedRtpTimestamp);
                __minReceivedSystemTimestamp = MathAssistant.min(systemTimestamp, __minReceivedSystemTimestamp);
                __minReceivedPacketIndex = MathAssistant.min(sequenceNumber, __minReceivedPacketIndex);
                __maxReceivedPacketIndex = MathAssistant.max(sequenceNumber, __maxReceivedPacketIndex);
                getOctetsReceivedRtp().add(receivedPacketSize);
                getPacketsReceivedRtp().increment();
                // Arrival time in RTP units: elapsed ticks since the first packet times samples
                // per tick, plus the earliest RTP timestamp. Transit is arrival minus the packet's
                // own timestamp.
                long arrival = (long)MathAssistant.round((systemTimestamp - __minReceivedSystemTimestamp) * __receiveSamplesPerTick) + __minReceivedRtpTimestamp;
                long transit = arrival - header.getTimestamp();
                long transitDelta = transit - __lastReceiveTransit;
                __lastReceiveTransit = transit;
                if (transitDelta < 0)
                    transitDelta = -transitDelta;
                // Jitter estimator in the style of RFC 3550: the absolute transit change pulls the
                // estimate by 1/16, so jitter 0 and a change of 32 gives 2.
                __receiveJitter = __receiveJitter + (transitDelta - __receiveJitter) / 16.0;
            }
            // Called outside the lock, so report generation, which takes the lock again in
            // validateReportControlFrame, does not happen while it is held.
            sendReportIfNeeded();
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual NackConfig getNackConfig()
        {
            return _nackConfig;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual AtomicLong getPacketsDiscarded()
        {
            return _packetsDiscarded;
        }

        /// <summary>
        /// Adds a fresh abs-send-time extension when that direction includes send; it returns true
        /// on every path.
        /// </summary>
        private bool preparePacketForResend(RtpPacketPair packet)
        {
            if(Global.equals(getAbsoluteSenderTimeDirection(), StreamDirection.SendReceive) || Global.equals(getAbsoluteSenderTimeDirection(), StreamDirection.SendOnly))
            {
                int absoluteSendTimeRegisteredId = getRtpHeaderExtensionRegistry().registeredIdForRtpHeaderExtensionType(RtpHeaderExtensionType.AbsSendTime);

                RtpHeaderAbsSendTime absoluteSenderTime = new RtpHeaderAbsSendTime(UnixTimestamp.getUtcNow());
                absoluteSenderTime.setId(absoluteSendTimeRegisteredId);
                packet.getHeader().setHeaderExtension(new RtpHeaderExtension(RtpHeaderExtensionForm.OneByte, absoluteSenderTime));
            }
            return true;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual AtomicLong getPlisSent()
        {
            return _plisSent;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual int getRoundTripTime()
        {
            // Priority: a test override of 0 or more, then the ICE transport's smoothed RTT when
            // the SRTP transport runs over ICE and has a value, then the report-derived RTT, which
            // is -1 until measured.
            int testRoundTripTime = getTestRoundTripTime();
            if (testRoundTripTime >= 0)
                return testRoundTripTime;
            else
            {
                if(getSrtpTransport() != null)
                {
                    IceTransport iceTransport = getSrtpTransport().getRtpTransport() as IceTransport;
                    if(iceTransport != null)
                    {
                        int possibleRoundTripTime = iceTransport.getSmoothedRoundTripTime();
                        if(possibleRoundTripTime > -1)
                            return possibleRoundTripTime;
                    }
                }
            }
            return __roundTripTimeRR;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual AtomicLong getFirsSent()
        {
            return _firsSent;
        }

        /// <summary>
        /// Builds an empty report for the current direction. A report block is attached only once a
        /// packet has been received, and validateControlFrames fills in all the numbers later.
        /// </summary>
        private ReportControlFrame getReport()
        {
            ReportBlock block = null;
            if(__maxReceivedPacketIndex > -1)
            {
                block = new ReportBlock();
            }
            // ReceiveOnly gets a receiver report; any direction other than ReceiveOnly and
            // Inactive gets a sender report; Inactive gets null, so no report is sent.
            if (Global.equals(getDirection(), StreamDirection.ReceiveOnly))
            {
                if (__log.getIsVerboseEnabled())
                    __log.verbose("Generating RTCP receiver report.");
                if (block != null)
                {
                    return new RRControlFrame(0, block);
                }
                return new RRControlFrame();
            }
            else
            {
                if (Global.equals(getDirection(), StreamDirection.Inactive))
                    return null;
                if (__log.getIsVerboseEnabled())
                    __log.verbose("Generating RTCP sender report.");
                if (block != null)
                {
                    // The zero fields act as placeholders: validateSRControlFrame fills every
                    // field that is still 0.
                    return new SRControlFrame(0, 0, 0, 0, 0, block);
                }
                return new SRControlFrame();
            }
        }

        private SdesControlFrame getSdes()
        {
            // The SDES carries the local SSRC and the CNAME from the RTP parameters.
            return new SdesControlFrame(new SdesChunk(__currentLocalSynchronizationSource, new SdesItem(SdesItemType.getCanonicalName(), getParameters().getCanonicalName())));
        }

        /// <summary>
        /// Fills in each outgoing control frame with local SSRCs and statistics, and counts every
        /// frame in the RTCP sent totals.
        /// </summary>
        private void validateControlFrames(MediaControlFrame[] controlFrames)
        {
            for(int i = 0; i < controlFrames.Length; i++)
            {
                MediaControlFrame frame = controlFrames[i];
                if (frame is SRControlFrame)
                {
                    SRControlFrame srFrame = (SRControlFrame)frame;
                    // A sender report that cannot be completed yet becomes a receiver report that
                    // keeps any report block, written back into the array so the replacement is
                    // what gets sent.
                    if (!validateSRControlFrame(srFrame))
                    {
                        if (srFrame.getReportBlock() == null)
                            controlFrames[i] = new RRControlFrame();
                        else
                            controlFrames[i] = new RRControlFrame(0, srFrame.getReportBlock());
                        validateRRControlFrame((RRControlFrame)controlFrames[i]);
                    }
                }
                else if (frame is RRControlFrame)
                    validateRRControlFrame((RRControlFrame)frame);
                else if (frame is SdesControlFrame)
                    validateSdesControlFrame((SdesControlFrame)frame);
                else if (frame is FeedbackControlFrame)
                    validateFeedbackControlFrame((FeedbackControlFrame)frame);
                else if (frame is ByeControlFrame)
                    validateByeControlFrame((ByeControlFrame)frame);
                else if (frame is AppControlFrame)
                    validateAppControlFrame((AppControlFrame)frame);
                updateRtcpSenderStatistics(frame);
            }
        }

        /// <summary>
        /// Gives each packet of the buffer an RTP header with sequence number, timestamp, SSRC,
        /// contributing sources and payload type, and returns a send result code.
        /// </summary>
        private int prepareBufferForSend(MediaBuffer buffer, MediaFrame frame)
        {
            if (frame.getSynchronizationSource() == -1)
            {
                __log.error("RTP transport cannot send frame. SynchronizationSource not set.");
                return MediaTransport.getSendFrameErrorNoSynchronizationSource();
            }
            // -1 marks a slot with no sequence number yet. Slots that already have one keep it, so
            // a buffer prepared again keeps its numbers.
            if(buffer.getSequenceNumbers() == null)
            {
                buffer.setSequenceNumbers(new long[buffer.getDataBuffers().Length]);
                for (int i = 0; i < buffer.getSequenceNumbers().Length; i++)
                {
                    buffer.getSequenceNumbers()[i] = -1;
                }
            }
            // A buffer that is not yet packetized holds whole RTP packets; each is split into a
            // parsed header and its payload.
            if(!buffer.getIsPacketized())
            {
                buffer.setRtpHeaders(new RtpPacketHeader[buffer.getDataBuffers().Length]);
                for(int i = 0; i < buffer.getDataBuffers().Length; i++)
                {
                    RtpPacket packetInfo = RtpPacket.wrap(buffer.getDataBuffers()[i]);
                    buffer.getRtpHeaders()[i] = RtpPacketHeader.readFrom(packetInfo.getHeader());
                    buffer.getDataBuffers()[i] = packetInfo.getPayload();
                }
            }
            if(buffer.getDataBuffers().Length != buffer.getRtpHeaders().Length)
            {
                __log.error("RTP transport cannot send frame. Missing RTP headers.");
                return MediaTransport.getSendFrameErrorMissingRtpHeaders();
            }
            // The first frame prepared for sending sets the local SSRC when none is known yet.
            if (__currentLocalSynchronizationSource == 0)
                __currentLocalSynchronizationSource = frame.getSynchronizationSource();
            for(int i = 0; i < buffer.getDataBuffers().Length; i++)
            {
                if (buffer.getRtpHeaders()[i] == null)
                    buffer.getRtpHeaders()[i] = new RtpPacketHeader();
                RtpPacketHeader rtpHeader = buffer.getRtpHeaders()[i];
                if (Global.equals(getAbsoluteSenderTimeDirection(), StreamDirection.SendReceive) || Global.equals(getAbsoluteSenderTimeDirection(), StreamDirection.SendOnly))
                {
                    int absoluteSendTimeRegisteredId = getRtpHeaderExtensionRegistry().registeredIdForRtpHeaderExtensionType(RtpHeaderExtensionType.AbsSendTime);

                    RtpHeaderAbsSendTime absoluteSenderTime = new RtpHeaderAbsSendTime(UnixTimestamp.getUtcNow());
                    absoluteSenderTime.setId(absoluteSendTimeRegisteredId);
                    rtpHeader.setHeaderExtension(new RtpHeaderExtension(RtpHeaderExtensionForm.OneByte, absoluteSenderTime));
                }
                if (buffer.getSequenceNumbers()[i] == -1)
                {
                    long nextMediaSequenceNumber = 0;
                    LongHolder temp = new LongHolder(nextMediaSequenceNumber);
                    int nextRtpSequenceNumber = getNextRtpSequenceNumber(temp);
                    nextMediaSequenceNumber = temp.getValue();
                    rtpHeader.setSequenceNumber(nextRtpSequenceNumber);
                    buffer.getSequenceNumbers()[i] = nextMediaSequenceNumber;
                }
                // A frame timestamp is converted to an RTP timestamp once, and every packet of the
                // frame shares it. A frame with neither value fails.
                if (frame.getRtpTimestamp() == -1)
                {
                    if (frame.getTimestamp() == -1)
                    {
                        __log.error("RTP transport cannot send frame. Timestamp not set.");
                        return MediaTransport.getSendFrameErrorNoTimestamp();
                    }
                    frame.setRtpTimestamp(getRtpTimestamp(frame.getTimestamp()));
                }
                rtpHeader.setTimestamp(frame.getRtpTimestamp());
                // The frame and its headers take the transport's SSRC, even when the frame came
                // with a different one.
                frame.setSynchronizationSource(__currentLocalSynchronizationSource);
                rtpHeader.setSynchronizationSource(__currentLocalSynchronizationSource);
                rtpHeader.setContributingSources(frame.getContributingSources());
                int payloadType = getNegotiatedPayloadType(buffer.getFormat());
                if (payloadType == -1)
                {
                    __log.error("RTP transport cannot send frame. No payload types found matching buffer format.");
                    return MediaTransport.getSendFrameErrorUnknownPayloadType();
                }
                rtpHeader.setPayloadType(payloadType);
                // Counts the packet and may record the send timing reference.
                int sendFrameResult = updateRtpSenderStatistics(payloadType, frame.getTimestamp(), frame.getSystemTimestamp(), buffer.getDataBuffers()[i].getLength(), buffer.getFormat());
                if (sendFrameResult != MediaTransport.getSendFrameSuccess())
                    return sendFrameResult;
            }
            return MediaTransport.getSendFrameSuccess();
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual RtpSendBuffer getSendBuffer()
        {
            return _sendBuffer;
        }

        /// <summary>
        /// Sends the frame through SRTP and, while RED/FEC is active, also the RED-wrapped copies
        /// and any FEC packets the producer has ready. It returns the result of the main send.
        /// </summary>
        private int processSendFec(MediaFrame frame)
        {
            int frameSendResult = MediaTransport.getSendFrameSuccess();
            SrtpTransport srtpTransport = getSrtpTransport();
            if (srtpTransport != null)
            {
                List<FecRedPacket> redPackets = null;
                if (getRedFecActivated())
                {
                    if (_fecProducer == null)
                        _fecProducer = new FecProducer(new FecContext());
                    redPackets = new List<FecRedPacket>();
                    // Each packet of the last buffer is wrapped in RED and fed to the FEC
                    // producer. The RED versions go into a cloned buffer that is added to the
                    // frame, so both buffers travel in the same send.
                    MediaBuffer srcBuffer = frame.getLastBuffer();
                    MediaBuffer dstBuffer = frame.getLastBuffer().clone();
                    dstBuffer.setDataBuffers(new DataBuffer[srcBuffer.getDataBuffers().Length]);
                    for (int i = 0; i < srcBuffer.getDataBuffers().Length; i++)
                    {
                        DataBuffer mediaPayload = srcBuffer.getDataBuffers()[i];
                        RtpPacketHeader mediaHeader = srcBuffer.getRtpHeaders()[i];
                        FecRedPacket redPacket = _fecProducer.buildRedPacket(mediaHeader, mediaPayload, getNegotiatedPayloadTypeByFullName(MediaFormat.getRedName()));
                        dstBuffer.getRtpHeaders()[i] = redPacket.getHeader();
                        dstBuffer.getDataBuffers()[i] = redPacket.getPayload();
                        redPackets.Add(redPacket);
                        if (!_fecProducer.addRtpPacketAndGenerateFec(new RtpPacketPair(mediaHeader, mediaPayload)))
                        {
                            __log.warn("Could not add RTP packet to outbound FEC context.");
                            return MediaTransport.getSendFrameErrorFecFailure();
                        }
                    }
                    dstBuffer.setFormat(getNegotiatedFormatByFullName(MediaFormat.getRedName()));
                    frame.addBuffer(dstBuffer);
                }

                // Without an SRTP transport nothing is sent and success is returned.
                frameSendResult = srtpTransport.sendFrame(frame);

                // RED payloads are freed only after the send has used them.
                if (getRedFecActivated() && redPackets != null)
                {
                    foreach (FecRedPacket redPacket in redPackets)
                    {
                        redPacket.getPayload().free();
                    }
                }
                // Each ready FEC packet takes the next RTP and media sequence numbers from the
                // media counter and goes out alone in its own frame, with a RED-format buffer; its
                // data buffer is freed right after sending.
                while (getRedFecActivated() && _fecProducer != null && _fecProducer.getFecAvailable())
                {
                    long nextMediaSequenceNumber = 0;
                    LongHolder temp = new LongHolder(nextMediaSequenceNumber);
                    int nextRtpSequenceNumber = getNextRtpSequenceNumber(temp);
                    nextMediaSequenceNumber = temp.getValue();
                    FecRedPacket redFecPacket = _fecProducer.getFecPacket(getNegotiatedPayloadTypeByFullName(MediaFormat.getRedName()), getNegotiatedPayloadTypeByFullName(MediaFormat.getUlpFecName()), nextRtpSequenceNumber);
                    // create an entirely new frame, because we don't want to accidentally modify the frame we processed earlier
                    MediaFrame fecFrame = (MediaFrame)frame.clone();
                    fecFrame.removeBuffers();
                    MediaBuffer fecDstBuffer = frame.getLastBuffer().clone();
                    fecDstBuffer.setFormat(getNegotiatedFormatByFullName(MediaFormat.getRedName()));
                    fecDstBuffer.setDataBuffer(redFecPacket.getPayload().subset(0, redFecPacket.getLength()));
                    fecDstBuffer.setSequenceNumber(nextMediaSequenceNumber);
                    fecFrame.addBuffer(fecDstBuffer);
                    srtpTransport.sendFrame(fecFrame);
                    fecDstBuffer.getDataBuffer().free();
                }
            }
            return frameSendResult;
        }

        /// <summary>
        /// Routes frames and control frames from the SRTP transport into the base receive pipeline.
        /// The id strings are what let detachTransportEvents target these registrations.
        /// </summary>
        private void attachTransportEvents()
        {
            getSrtpTransport().addOnReceiveFrame(new CallbackActionDelegate<MediaFrame>("valmebex.mitavik.MediaTransport<TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.receiveFrame", (frame) => {
                receiveFrame(frame);
            }));
            getSrtpTransport().addOnReceiveControlFrames(new CallbackActionDelegate<MediaControlFrame[]>("valmebex.mitavik.MediaTransport<TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.receiveControlFrames", (controlFrames) =>
            {
                receiveControlFrames(controlFrames);
            }));
        }

        /// <summary>
        /// Builds new delegates with the same ids as in attachTransportEvents; removal depends on
        /// the SRTP transport matching them by those ids.
        /// </summary>
        private void detachTransportEvents()
        {
            getSrtpTransport().removeOnReceiveFrame(new CallbackActionDelegate<MediaFrame>("valmebex.mitavik.MediaTransport<TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.receiveFrame", (frame) => {
                receiveFrame(frame);
            }));
            getSrtpTransport().removeOnReceiveControlFrames(new CallbackActionDelegate<MediaControlFrame[]>("valmebex.mitavik.MediaTransport<TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.receiveControlFrames", (controlFrames) =>
            {
                receiveControlFrames(controlFrames);
            }));
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual RedFecConfig getRedFecConfig()
        {
            return _redFecConfig;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual JitterConfig getJitterConfig()
        {
            return _jitterConfig;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual JitterBuffer getJitterBuffer()
        {
            return _jitterBuffer;
        }

        private void setJitterBuffer(JitterBuffer value)
        {
            _jitterBuffer = value;
        }

        /// <summary>
        /// Returns the current media and RTP sequence numbers and advances both. The media number
        /// goes back through the holder without wrapping, while the RTP number wraps: 65535 is
        /// returned and the next one is 0.
        /// </summary>
        private int incrementRtpSequenceNumber(LongHolder nextMediaSequenceNumber)
        {
            {
                RtpTransport chainObject = this;

                int nextMediaSequenceNumberForReturn = chainObject.__currentMediaSequenceNumber;
                chainObject.__currentMediaSequenceNumber = nextMediaSequenceNumberForReturn + 1;
                nextMediaSequenceNumber.setValue(nextMediaSequenceNumberForReturn);
            }
            {
                RtpTransport chainObject = this;

                int nextRtpSequenceNumberForReturn = chainObject.__currentRtpSequenceNumber;
                chainObject.__currentRtpSequenceNumber = nextRtpSequenceNumberForReturn + 1;
                int nextRtpSequenceNumber = nextRtpSequenceNumberForReturn;
                if (__currentRtpSequenceNumber == (1 << 16))
                    __currentRtpSequenceNumber = 0;
                return nextRtpSequenceNumber;
            }
        }

        /// <summary>
        /// Returns the current FEC sequence number and advances it with the same 16-bit wrap.
        /// </summary>
        private int incrementFecSequenceNumber()
        {
            int nextFecSequenceNumber = __currentFecSequenceNumber;
            __currentFecSequenceNumber = nextFecSequenceNumber + 1;
            if (__currentFecSequenceNumber == (1 << 16))
                __currentFecSequenceNumber = 0;
            return nextFecSequenceNumber;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual bool getFecEnabled()
        {
            // FEC is on when a config exists and is not disabled; whether RED is actually used
            // also depends on _redFecActivated.
            RedFecConfig redFecConfig = getRedFecConfig();
            return (redFecConfig != null && !redFecConfig.getDisabled());
        }

        private void processJitterBuffer(MediaFrame frame)
        {
            // With jitter buffering off, frames are raised straight away.
            if (getJitterConfig().getDisableBuffering())
                raiseReceiveFrame(frame);
            else
            {
                // Created on the first frame, using the clock rate of that frame's negotiated
                // payload format.
                if (getJitterBuffer() == null)
                {
                    JitterBuffer jitterBuffer
                        = new JitterBuffer(
                            getNegotiatedFormat(frame.getBuffer().getRtpHeader().getPayloadType()).getClockRate(),
                            new CallbackActionDelegate<MediaFrame>("valmebex.mitavik.MediaTransport<TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.raiseReceiveFrame", (theFrame) =>
                            {
                                raiseReceiveFrame(theFrame);
                            })
                        );
                    jitterBuffer.setLength(getJitterConfig().getBufferLength());
                    setJitterBuffer(jitterBuffer);
                }
                // A push the jitter buffer rejects is counted as discarded.
                if (!getJitterBuffer().push(frame))
                {
                    getPacketsDiscarded().increment();
                    if (__log.getIsDebugEnabled())
                        __log.debug("Jitter buffer is discarding late packet for stream.");
                }

            }
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual bool getRedFecActivated()
        {
            return _redFecActivated;
        }

        private void setRedFecActivated(bool value)
        {
            _redFecActivated = value;
        }

        private void setOutboundPacketsLostRtp(int value)
        {
            _outboundPacketsLostRtp = value;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual int getOutboundPacketsLostRtp()
        {
            return _outboundPacketsLostRtp;
        }

        private void setType(StreamType value)
        {
            _type = value;
        }

        private void setNackConfig(NackConfig value)
        {
            _nackConfig = value;
        }

        private void setRedFecConfig(RedFecConfig value)
        {
            _redFecConfig = value;
        }

        private void setJitterConfig(JitterConfig value)
        {
            _jitterConfig = value;
        }

        private void setOctetsSentRtp(AtomicLong value)
        {
            _octetsSentRtp = value;
        }

        private void setPacketsSentRtp(AtomicLong value)
        {
            _packetsSentRtp = value;
        }

        private void setOctetsSentRtcp(AtomicLong value)
        {
            _octetsSentRtcp = value;
        }

        private void setPacketsSentRtcp(AtomicLong value)
        {
            _packetsSentRtcp = value;
        }

        private void setOctetsReceivedRtp(AtomicLong value)
        {
            _octetsReceivedRtp = value;
        }

        private void setPacketsReceivedRtp(AtomicLong value)
        {
            _packetsReceivedRtp = value;
        }

        private void setOctetsReceivedRtcp(AtomicLong value)
        {
            _octetsReceivedRtcp = value;
        }

        private void setPacketsReceivedRtcp(AtomicLong value)
        {
            _packetsReceivedRtcp = value;
        }

        private void setNacksSent(AtomicLong value)
        {
            _nacksSent = value;
        }

        private void setNacksReceived(AtomicLong value)
        {
            _nacksReceived = value;
        }

        private void setPlisSent(AtomicLong value)
        {
            _plisSent = value;
        }

        private void setPlisReceived(AtomicLong value)
        {
            _plisReceived = value;
        }

        private void setFirsSent(AtomicLong value)
        {
            _firsSent = value;
        }

        private void setFirsReceived(AtomicLong value)
        {
            _firsReceived = value;
        }

        private void setPacketsDiscarded(AtomicLong value)
        {
            _packetsDiscarded = value;
        }

        private void setSendBuffer(RtpSendBuffer value)
        {
            _sendBuffer = value;
        }

        private void setNackBuffer(NackBuffer value)
        {
            _nackBuffer = value;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual bool getDisableAutomaticReports()
        {
            return _disableAutomaticReports;
        }

        /// <summary>
        /// A failed report only logs at debug level, so errors here do not reach the packet path
        /// that triggered them. With automatic reports disabled nothing is sent.
        /// </summary>
        private void sendReport()
        {
            try
            {
                if (!getDisableAutomaticReports())
                    sendControlFrames(getReport());
            }
            catch (Exception ex)
            {
                __log.debug("Could not send RTCP report.", IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None));
            }
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual AtomicLong getOctetsReceivedRtcp()
        {
            return _octetsReceivedRtcp;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual AtomicLong getPacketsReceivedRtcp()
        {
            return _packetsReceivedRtcp;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual AtomicLong getOctetsSentRtcp()
        {
            return _octetsSentRtcp;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual AtomicLong getPacketsSentRtcp()
        {
            return _packetsSentRtcp;
        }

        /// <summary>
        /// The first call only starts the clock. Later calls send a report once more than one
        /// second of ticks has passed and restart the interval; it runs on each received packet and
        /// each non-injected sent packet.
        /// </summary>
        private void sendReportIfNeeded()
        {
            long currentTimestamp = ManagedStopwatch.getTimestamp();
            if (__lastReportSentSystemTimestamp == -1)
                __lastReportSentSystemTimestamp = currentTimestamp;
            else
            {
                if (currentTimestamp - __lastReportSentSystemTimestamp > __reportIntervalInTicks)
                {
                    bool shouldSendReport = false;
                    if (currentTimestamp - __lastReportSentSystemTimestamp > __reportIntervalInTicks)
                    {
                        shouldSendReport = true;
                        __lastReportSentSystemTimestamp = currentTimestamp;
                    }
                    if (shouldSendReport)
                    {
                        sendReport();
                    }
                }
            }
        }

        /// <summary>
        /// Returns false, so the caller swaps the frame for a receiver report, until a send
        /// reference exists and at least one packet and one octet have been sent.
        /// </summary>
        private bool validateSRControlFrame(SRControlFrame frame)
        {
            if (!__referenceSendReady)
                return false;
            long packetCount = getPacketsSentRtp().getValue();
            if (packetCount == 0)
                return false;
            long octetCount = getOctetsSentRtp().getValue();
            if (octetCount == 0)
                return false;
            frame.setSynchronizationSource(__currentLocalSynchronizationSource);
            long systemTimestamp = ManagedStopwatch.getTimestamp();
            // With no RTP timestamp, one is projected from the send reference. Elapsed ticks
            // become samples at the reference clock rate, rounded up to a whole millisecond of
            // samples, and the send time is moved to match so the NTP and RTP values agree.
            if (frame.getRtpTimestamp() == 0)
            {
                // For example, at 90000 Hz there are 90 samples per millisecond, and 1000 samples
                // becomes 1000 + (90 - 10) % 90 = 1080, while 900 stays 900.
                long timestampDeltaTicks = (systemTimestamp - __referenceSendSystemTimestamp) * __referenceSendClockRate / Constants.getTicksPerSecond();
                long timestampDelta = timestampDeltaTicks + ((__referenceSendSamplesPerMillisecond - (timestampDeltaTicks % __referenceSendSamplesPerMillisecond)) % __referenceSendSamplesPerMillisecond); //normalize timestampDeltaTicks to internal sampling rate (samples per millisecond)
                systemTimestamp = (timestampDelta * Constants.getTicksPerSecond() / __referenceSendClockRate) + __referenceSendSystemTimestamp;
                frame.setRtpTimestamp(getRtpTimestamp(__referenceSendTimestamp + timestampDelta));
            }
            // Only fields still 0 are filled, so values a caller set explicitly are kept.
            if (frame.getNtpTimestamp() == 0)
            {
                frame.setNtpTimestamp(__networkTimeProtocol.ticksToNtp(systemTimestamp));
            }
            if (frame.getPacketCount() == 0)
            {
                frame.setPacketCount(packetCount);
            }
            if (frame.getOctetCount() == 0)
            {
                frame.setOctetCount(octetCount);
            }
            validateReportControlFrame(frame);
            return true;
        }

        private void validateRRControlFrame(RRControlFrame frame)
        {
            frame.setSynchronizationSource(__currentLocalSynchronizationSource);
            validateReportControlFrame(frame);
        }

        private void validateSdesControlFrame(SdesControlFrame frame)
        {
            if (frame.getChunks() != null)
            {
                for(int i = 0; i < frame.getChunks().Length; i++)
                {
                    SdesChunk chunk = frame.getChunks()[i];
                    // Each chunk is stamped with the local SSRC.
                    chunk.setSynchronizationSource(__currentLocalSynchronizationSource);
                    if (chunk.getSourceDescriptionItems() != null)
                    {
                        for(int j = 0; j < chunk.getSourceDescriptionItems().Length; j++)
                        {
                            SdesItem item = chunk.getSourceDescriptionItems()[j];
                            if (item.getType() == SdesItemType.getCanonicalName() && !Global.equals(item.getText(), getParameters().getCanonicalName()))
                            {
                                item = new SdesItem(SdesItemType.getCanonicalName(), getParameters().getCanonicalName());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The packet-sender SSRC is local and the media-source SSRC is remote; FIR entries also
        /// target the remote SSRC.
        /// </summary>
        private void validateFeedbackControlFrame(FeedbackControlFrame frame)
        {
            frame.setPacketSenderSynchronizationSource(__currentLocalSynchronizationSource);
            frame.setMediaSourceSynchronizationSource(__currentRemoteSynchronizationSource);
            if (frame is FirControlFrame)
            {
                FirControlFrame firFrame = (FirControlFrame)frame;
                FirEntry[] entries = firFrame.getEntries();
                foreach (FirEntry entry in entries)
                {
                    entry.setSynchronizationSource(__currentRemoteSynchronizationSource);
                }
            }
        }

        private void validateByeControlFrame(ByeControlFrame frame)
        {
            if (frame.getSourceCount() == 0)
            {
                frame = new ByeControlFrame(__currentLocalSynchronizationSource);
            }
        }

        private void validateAppControlFrame(AppControlFrame frame)
        {
            frame.setSynchronizationSource(__currentLocalSynchronizationSource);
        }

        /// <summary>
        /// RTCP sent totals count each frame as one packet, unlike receive, which counts one packet
        /// per array.
        /// </summary>
        private void updateRtcpSenderStatistics(MediaControlFrame frame)
        {
            getOctetsSentRtcp().add(frame.getDataBuffer().getLength());
            getPacketsSentRtcp().increment();
        }

        private void setInboundPacketsLostRtp(int value)
        {
            _inboundPacketsLostRtp = value;
        }

        /// <summary>
        /// Fills each report block with loss, jitter, highest sequence number, LSR and DLSR from
        /// the receive counters. With nothing received, the block is removed.
        /// </summary>
        private void validateReportControlFrame(ReportControlFrame frame)
        {
            if (frame.getReportBlocks().Length > 0)
            {
                if (__maxReceivedPacketIndex == -1)
                {
                    frame.setReportBlock(null);
                    return;
                }
                foreach (ReportBlock block in frame.getReportBlocks())
                {
                    block.setSynchronizationSource(__currentRemoteSynchronizationSource);
                    long lastSenderReportNtpTimestamp = 0;
                    long lastSenderReportSystemTimestamp = 0;
                    long maxReceivedPacketIndex;
                    long minReceivedPacketIndex;
                    long totalExpectedPacketCount;
                    long totalReceivedPacketCount;
                    long expectedPacketCount;
                    long receivedPacketCount;
                    long receiveJitter;
                    // The counts are read and the interval baselines updated in one locked step,
                    // so a packet arriving during the update cannot be counted in two intervals or
                    // in none.
                    lock (__receiveCountsLock)
                    {
                        lastSenderReportNtpTimestamp = __lastSenderReportNtpTimestamp;
                        lastSenderReportSystemTimestamp = __lastSenderReportSystemTimestamp;
                        maxReceivedPacketIndex = __maxReceivedPacketIndex;
                        minReceivedPacketIndex = __minReceivedPacketIndex;
                        totalExpectedPacketCount = maxReceivedPacketIndex - minReceivedPacketIndex + 1;
                        totalReceivedPacketCount = getPacketsReceivedRtp().getValue();
                        expectedPacketCount = totalExpectedPacketCount - __lastExpectedPacketCount;
                        __lastExpectedPacketCount = totalExpectedPacketCount;
                        receivedPacketCount = totalReceivedPacketCount - __lastReceivedPacketCount;
                        __lastReceivedPacketCount = totalReceivedPacketCount;
                        receiveJitter = (long)__receiveJitter;
                    }
                    // Cumulative loss is expected minus received; for example, indices 100 to 199
                    // with 95 received gives 100 - 95 = 5.
                    int cumulativePacketsLost = (int)(totalExpectedPacketCount - totalReceivedPacketCount);
                    int fractionLost = 0;
                    int packetsLost = (int)(expectedPacketCount - receivedPacketCount);
                    if (expectedPacketCount != 0 && packetsLost > 0)
                    {
                        // Fraction lost is in 1/256 units over the interval; for example, 5 lost
                        // out of 100 expected gives (5 << 8) / 100 = 12. Negative loss from
                        // duplicates stays 0.
                        fractionLost = (short)((packetsLost << 8) / expectedPacketCount);
                    }
                    // LSR is the middle 32 bits of the 64-bit NTP timestamp: the four bytes
                    // starting at byte 2.
                    long middleNtp = (long)Binary.fromBytes32(Binary.toBytes64(lastSenderReportNtpTimestamp, false), 2, false);
                    long delaySinceLastSenderReport = 0;
                    // DLSR is the time since the last sender report in 1/65536 second units, and
                    // stays 0 until a sender report has been received.
                    if (lastSenderReportSystemTimestamp > 0)
                        delaySinceLastSenderReport = (long)MathAssistant.round((ManagedStopwatch.getTimestamp() - lastSenderReportSystemTimestamp) * 65536.0 / Constants.getTicksPerSecond());
                    if (block.getFractionLost() == 0)
                        block.setFractionLost(fractionLost);
                    // Inbound loss statistics are only updated when the block's cumulative field
                    // was still unset.
                    if (block.getCumulativeNumberOfPacketsLost() == 0)
                    {
                        block.setCumulativeNumberOfPacketsLost(cumulativePacketsLost);
                        setInboundPacketsLostRtp(cumulativePacketsLost);
                    }
                    if (block.getExtendedHighestSequenceNumberReceived() == 0)
                        block.setExtendedHighestSequenceNumberReceived(maxReceivedPacketIndex);
                    if (block.getInterarrivalJitter() == 0)
                        block.setInterarrivalJitter(receiveJitter);
                    if (block.getLastSenderReportTimestamp() == 0)
                        block.setLastSenderReportTimestamp(middleNtp);
                    if (block.getDelaySinceLastSenderReport() == 0)
                        block.setDelaySinceLastSenderReport(delaySinceLastSenderReport);
                    // Inside a collection window the block's loss also feeds the estimator, with
                    // false passed where processReportBlock passes true.
                    if(!__ignoreStats)
                        __bandwidthEstimator.updateLossBasedEstimatedAvailableBandwidth(block.getPercentLost(), false);
                }
            }
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <param name="value">The value.</param>
        public virtual void setDisableAutomaticReports(bool value)
        {
            _disableAutomaticReports = value;
        }

        /// <summary>
        /// A BYE goes out with the current report in front of it, which doSendControlFrames needs
        /// to find first.
        /// </summary>
        private void sendBye(string reason)
        {
            sendControlFrames(getReport(), new ByeControlFrame(__currentLocalSynchronizationSource, reason));
        }

        internal virtual StreamDirection getAbsoluteSenderTimeDirection()
        {
            return __absoluteSenderTimeDirection;
        }

        internal virtual RtpHeaderExtensionRegistry getRtpHeaderExtensionRegistry()
        {
            return _rtpHeaderExtensionRegistry;
        }

        private int getNextRtpSequenceNumber(LongHolder nextMediaSequenceNumber)
        {
            return incrementRtpSequenceNumber(nextMediaSequenceNumber);
        }

        /// <summary>
        /// The first timestamp becomes the base. For example, base 1000, timestamp 1960 and offset
        /// 70000 give 70960, reduced modulo 2^32.
        /// </summary>
        private long getRtpTimestamp(long timestamp)
        {
            if (__sendBaseTimestamp == -1)
                __sendBaseTimestamp = timestamp;
            return MathAssistant.mod(timestamp - __sendBaseTimestamp + __rtpTimestampOffset, (1L << 32));
        }

        /// <summary>
        /// Counts the packet in the RTP sent totals. For non-injected formats it also records the
        /// send reference once and the current payload type, and may send a report. It returns
        /// success on every path.
        /// </summary>
        private int updateRtpSenderStatistics(int payloadType, long timestamp, long systemTimestamp, int payloadLength, MediaFormat format)
        {
            if (!format.getIsInjected())
            {
                if (__referenceSendTimestamp == -1)
                {
                    // The reference needs the frame's system timestamp. Without one a warning is
                    // logged once and the reference stays unset, so sender reports stay receiver
                    // reports until a frame has one.
                    if(systemTimestamp != -1)
                    {
                        __referenceSendTimestamp = timestamp;
                        __referenceSendSystemTimestamp = systemTimestamp;
                        __referenceSendClockRate = format.getClockRate();
                        __referenceSendSamplesPerMillisecond = __referenceSendClockRate / Constants.getMillisecondsPerSecond();
                        __referenceSendReady = true;
                        System.Threading.Thread.MemoryBarrier();
                    }
                    else
                    {
                        if(!__systemTimestampWarned)
                        {
                            __systemTimestampWarned = true;
                            System.Threading.Thread.MemoryBarrier();
                            __log.warn(StringExtensions.format("{0} source is sending frames with no SystemTimestamp. Remote peer may not be able to properly synchronize streams.", getType().toString()));
                        }
                        systemTimestamp = ManagedStopwatch.getTimestamp();
                    }
                }
                __currentSendPayloadType = payloadType;
            }
            getPacketsSentRtp().increment();
            getOctetsSentRtp().add(payloadLength);
            if (!format.getIsInjected())
                sendReportIfNeeded();
            return MediaTransport.getSendFrameSuccess();
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual bool resendRtpPacket(int sequenceNumber)
        {
            // Looks the packet up in the send buffer by its 16-bit sequence number, refreshes
            // abs-send-time when enabled, and resends it. It returns false when NACK is disabled
            // or the packet is no longer buffered.
            if (getNackEnabled())
            {
                RtpPacketPair packet = getSendBuffer().read(sequenceNumber);
                if (packet != null)
                {
                    RtpPacketHeader header = packet.getHeader();
                    if (Global.equals(getAbsoluteSenderTimeDirection(), StreamDirection.SendReceive) || Global.equals(getAbsoluteSenderTimeDirection(), StreamDirection.SendOnly))
                    {
                        int absoluteSendTimeRegisteredId = getRtpHeaderExtensionRegistry().registeredIdForRtpHeaderExtensionType(RtpHeaderExtensionType.AbsSendTime);

                        RtpHeaderAbsSendTime absoluteSenderTime = new RtpHeaderAbsSendTime(UnixTimestamp.getUtcNow());
                        absoluteSenderTime.setId(absoluteSendTimeRegisteredId);
                        header.setHeaderExtension(new RtpHeaderExtension(RtpHeaderExtensionForm.OneByte, absoluteSenderTime));
                    }
                    getSrtpTransport().resendPacket(packet);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Should we request a NACK?
        /// </summary>
        /// <return>Should we request a NACK?</return>
        public virtual bool getNackEnabled()
        {
            // Both the send and NACK buffers depend on this same condition, which was checked when
            // they were built.
            NackConfig nackConfig = getNackConfig();
            return (nackConfig != null && !nackConfig.getDisableBuffering());
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual NackBuffer getNackBuffer()
        {
            return _nackBuffer;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual AtomicLong getNacksReceived()
        {
            return _nacksReceived;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual AtomicLong getOctetsSentRtp()
        {
            return _octetsSentRtp;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual AtomicLong getPacketsSentRtp()
        {
            return _packetsSentRtp;
        }

        /// <summary>
        /// Returns null until a packet with that payload type has been seen or when the type is not
        /// negotiated; channel count is added only for audio formats.
        /// </summary>
        private CodecStats getCodecStats(bool receiver)
        {
            int payloadType = (receiver ? __currentReceivePayloadType : __currentSendPayloadType);
            if (payloadType == -1)
                return null;
            MediaFormat format = getNegotiatedFormat(payloadType);
            if (format == null)
                return null;
            CodecStats stats = new CodecStats();
            stats.setId(getId());
            stats.setTimestamp(DateExtensions.getUtcNow());
            stats.setName(format.getName());
            stats.setClockRate(format.getClockRate());
            stats.setParameters(format.getParameters());
            stats.setPayloadType(payloadType);
            if (receiver)
                stats.setCodecType(CodecType.Receiver);
            else
                stats.setCodecType(CodecType.Sender);
            if (Global.equals(getType(), StreamType.Audio))
            {
                AudioFormat audioFormat = format as AudioFormat;
                if (audioFormat != null)
                {
                    stats.setChannelCount(audioFormat.getChannelCount());
                }
            }
            return stats;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual int getInboundPacketsLostRtp()
        {
            return _inboundPacketsLostRtp;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual StreamDirection getDirection()
        {
            return __direction;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual int getTestRoundTripTime()
        {
            return __testRoundTripTime;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual AtomicLong getNacksSent()
        {
            return _nacksSent;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual AtomicLong getOctetsReceivedRtp()
        {
            return _octetsReceivedRtp;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public virtual AtomicLong getPacketsReceivedRtp()
        {
            return _packetsReceivedRtp;
        }

        /// <summary>
        /// Same scheme as updateNackReceiverStatistics for NACKs sent, except that both window
        /// timestamps are initialised on first use, so the first network-condition check only fires
        /// after a full interval.
        /// </summary>
        private void updateNackSenderStatistics()
        {
            __nacksSentDuringInterval++;
            __nacksSentDuringNetworkConditionInterval++;
            getNacksSent().increment();
            long currentTimestamp = ManagedStopwatch.getTimestamp();
            if (__lastNackReportSystemTimestamp == -1)
                __lastNackReportSystemTimestamp = currentTimestamp;
            if (__lastNackNetworkConditionReportSystemTimestamp == -1)
                __lastNackNetworkConditionReportSystemTimestamp = currentTimestamp;
            long intervalSeconds = (currentTimestamp - __lastNackReportSystemTimestamp) / Constants.getTicksPerMillisecond();
            long intervalMs = (currentTimestamp - __lastNackNetworkConditionReportSystemTimestamp) / Constants.getTicksPerMillisecond();
            if (intervalSeconds > __nackReportingInterval)
            {
                __log.debug(StringExtensions.format("Sent {0} generic NACKs in the last {1}ms.", __nacksSentDuringInterval, intervalSeconds));
                __nacksSentDuringInterval = 0;
                __lastNackReportSystemTimestamp = currentTimestamp;
            }
            if (intervalMs > __nackNetworkConditionReportingInterval)
            {
                if (__nacksSentDuringNetworkConditionInterval > __nacksSentDuringIntervalCriticalNetworkWarning)
                    __log.warn(StringExtensions.format("Critical network condition detected! NACKs sent exceeding critical threshold ({0}ms {1}).", intervalMs, __nacksSentDuringIntervalCriticalNetworkWarning));
                else if (__nacksSentDuringNetworkConditionInterval > __nacksSentDuringIntervalPoorNetworkWarning)
                    __log.warn(StringExtensions.format("Poor network condition detected! Large numbers of NACKs being sent ({0}ms {1}).", intervalMs, __nacksSentDuringIntervalPoorNetworkWarning));
                __nacksSentDuringNetworkConditionInterval = 0;
                __lastNackNetworkConditionReportSystemTimestamp = currentTimestamp;
            }
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <param name="controlFrames">The control frames.</param>
        public override void doReceiveControlFrames(MediaControlFrame[] controlFrames)
        {
            // The whole array is counted as one received RTCP packet before any frame is handled.
            updateRtcpReceiverStatistics(controlFrames);
            bool filterPli = false;
            bool filterFir = false;
            foreach (MediaControlFrame frame in controlFrames)
            {
                if (frame is ByeControlFrame)
                {
                    if (__log.getIsVerboseEnabled())
                        __log.verbose(StringExtensions.format("Received RTCP goodbye (BYE) for {0} stream.", getType().toString()));
                }
                else if (frame is SRControlFrame)
                {
                    if (__log.getIsVerboseEnabled())
                        __log.verbose(StringExtensions.format("Received RTCP sender report (SR) for {0} stream.", getType().toString()));
                    SRControlFrame srFrame = (SRControlFrame)frame;
                    // Each sender report refreshes LSR and its arrival time. The first two reports
                    // also set the RTP-to-NTP mapping: slope is NTP ticks per RTP unit between
                    // them, and offset is NTP1 - slope * RTP1.
                    __lastSenderReportNtpTimestamp = srFrame.getNtpTimestamp();
                    __lastSenderReportSystemTimestamp = ManagedStopwatch.getTimestamp();
                    if (__referenceReceiveNtpTimestampTicks1 == -1)
                    {
                        __referenceReceiveNtpTimestampTicks1 = __networkTimeProtocol.ntpToTicks(srFrame.getNtpTimestamp());
                        __referenceReceiveRtpTimestamp1 = srFrame.getRtpTimestamp();
                    }
                    else if (__referenceReceiveNtpTimestampTicks2 == -1)
                    {
                        __referenceReceiveNtpTimestampTicks2 = __networkTimeProtocol.ntpToTicks(srFrame.getNtpTimestamp());
                        __referenceReceiveRtpTimestamp2 = srFrame.getRtpTimestamp();
                        __referenceReceiveSlope = (double)(__referenceReceiveNtpTimestampTicks2 - __referenceReceiveNtpTimestampTicks1) / (double)(__referenceReceiveRtpTimestamp2 - __referenceReceiveRtpTimestamp1);
                        __referenceReceiveOffset = __referenceReceiveNtpTimestampTicks1 - __referenceReceiveSlope * __referenceReceiveRtpTimestamp1;
                        // The ready flag is set only after slope and offset are stored, so
                        // doReceiveFrame never uses a half-built mapping.
                        __referenceReceiveReady = true;
                        System.Threading.Thread.MemoryBarrier();
                    }
                    ReportBlock block = srFrame.getReportBlock();
                    if (block != null)
                        processReportBlock(block);
                }
                else if (frame is RRControlFrame)
                {
                    if (__log.getIsVerboseEnabled())
                        __log.verbose(StringExtensions.format("Received RTCP receiver report (RR) for {0} stream.", getType().toString()));
                    ReportBlock block = ((RRControlFrame)frame).getReportBlock();
                    if (block != null)
                        processReportBlock(block);
                }
                else if (frame is AppControlFrame)
                {
                    if (__log.getIsVerboseEnabled())
                        __log.verbose(StringExtensions.format("Received RTCP application-specific message for {0} stream.", getType().toString()));
                }
                else if (frame is SdesControlFrame)
                {
                    if (__log.getIsVerboseEnabled())
                        __log.verbose(StringExtensions.format("Received RTCP source description (SDES) for {0} stream.", getType().toString()));
                }
                else if (frame is AfbControlFrame)
                {
                    if (__log.getIsVerboseEnabled())
                        __log.verbose(StringExtensions.format("Received RTCP application feedback (AFB) for {0} stream.", getType().toString()));
                }
                else if (frame is PliControlFrame)
                {
                    if (__log.getIsVerboseEnabled())
                        __log.verbose(StringExtensions.format("Received RTCP picture loss indication (PLI) for {0} stream.", getType().toString()));
                    // Every PLI is counted, but one arriving within the keyframe delay of the last
                    // accepted PLI marks the batch for PLI filtering.
                    getPlisReceived().increment();
                    long currentTimestamp = ManagedStopwatch.getTimestamp();
                    if (__lastPliReceiveSystemTimestamp == -1 || currentTimestamp - __lastPliReceiveSystemTimestamp >= getKeyFrameDelayTicks())
                        __lastPliReceiveSystemTimestamp = currentTimestamp;
                    else
                        filterPli = true;
                }
                else if (frame is FirControlFrame)
                {
                    if (__log.getIsVerboseEnabled())
                        __log.verbose(StringExtensions.format("Received RTCP full intra request (FIR) for {0} stream.", getType().toString()));
                    getFirsReceived().increment();
                    FirControlFrame firFrame = (FirControlFrame)frame;
                    // An FIR is accepted when it is the first, has a newer sequence number, or
                    // repeats the last one after the keyframe delay; otherwise the batch is marked
                    // for FIR filtering.
                    int sequenceNumber = firFrame.getEntry().getSequenceNumber();
                    int delta = 1;
                    if (__lastFirReceiveSequenceNumber != -1)
                        delta = getFirSequenceNumberDelta(sequenceNumber, __lastFirReceiveSequenceNumber);
                    long currentTimestamp = ManagedStopwatch.getTimestamp();
                    if (__lastFirReceiveSystemTimestamp == -1 || delta > 0 || (delta == 0 && currentTimestamp - __lastFirReceiveSystemTimestamp >= getKeyFrameDelayTicks()))
                    {
                        __lastFirReceiveSystemTimestamp = currentTimestamp;
                        __lastFirReceiveSequenceNumber = sequenceNumber;
                        firFrame.getEntry().setLastSequenceNumber(sequenceNumber);
                    }
                    else
                        filterFir = true;
                }
                else if (frame is SliControlFrame)
                {
                    if (__log.getIsVerboseEnabled())
                        __log.verbose(StringExtensions.format("Received RTCP slice loss indication (SLI) for {0} stream.", getType().toString()));
                }
                else if (frame is RpsiControlFrame)
                {
                    if (__log.getIsVerboseEnabled())
                        __log.verbose(StringExtensions.format("Received RTCP reference picture selection indication (RPSI) for {0} stream.", getType().toString()));
                }
                else if (frame is GenericNackControlFrame)
                {
                    // Retransmits the requested packets before logging and counting the NACK
                    // frame.
                    processGenericNack((GenericNackControlFrame)frame);
                    if (__log.getIsVerboseEnabled())
                        __log.verbose(StringExtensions.format("Received RTCP generic NACK for {0} stream.", getType().toString()));
                    updateNackReceiverStatistics();
                }
                else if (frame is RembControlFrame)
                {
                    processRembControlFrame((RembControlFrame)frame);
                }
            }
            // PLI or FIR frames judged too frequent are removed before the rest are raised to
            // listeners.
            controlFrames = filterInboundControlFrames(controlFrames, filterPli, filterFir);
            raiseReceiveControlFrames(controlFrames);
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <param name="frame">The frame.</param>
        public override void doReceiveFrame(MediaFrame frame)
        {
            // Once two sender reports have been seen, each frame's RTP timestamp is mapped to NTP
            // ticks with the stored line.
            if (__referenceReceiveReady)
                frame.setNtpTimestampTicks((long)MathAssistant.round(__referenceReceiveSlope * frame.getTimestamp() + __referenceReceiveOffset));
            if (__baseReceiveSystemTimestamp == -1)
            {
                __baseReceiveSystemTimestamp = ManagedStopwatch.getTimestamp();
                __baseReceiveTimestamp = frame.getTimestamp();
            }
            // System time is worked out from the first received frame's local time and RTP
            // timestamp using the format's clock rate.
            frame.setSystemTimestamp(MediaFrame.calculateSystemTimestamp(__baseReceiveSystemTimestamp, frame.getTimestamp(), frame.getBuffer().getFormat().getClockRate(), __baseReceiveTimestamp));
            RtpPacketHeader header = frame.getBuffer().getRtpHeader();
            // The received size counts the RTP header plus the payload.
            updateRtpReceiverStatistics(header, frame.getBuffer().getSequenceNumber(), frame.getBuffer().getFormat().getClockRate(), header.calculateHeaderLength() + frame.getBuffer().getDataBuffer().getLength());
            if (!getNackEnabled())
                processReceiveFec(frame);
            else
            {
                // The first frame sets where in-order reading of the NACK buffer starts.
                if (__nextNackBufferSequenceNumber == -1)
                {
                    __nextNackBufferSequenceNumber = frame.getBuffer().getSequenceNumber();
                    __nextNackBufferRtpSequenceNumber = frame.getBuffer().getRtpSequenceNumber();
                }
                // When a frame is further ahead than the buffer can hold, each missing slot up to
                // it is read once, with no timestamp and no NACK callback, so whatever is present
                // goes on to the FEC stage. Reading then jumps to the new frame.
                if (frame.getBuffer().getSequenceNumber() - __nextNackBufferSequenceNumber > getNackBuffer().getLength())
                {
                    long sequenceNumber = __nextNackBufferSequenceNumber;
                    for (int rtpSequenceNumber = __nextNackBufferRtpSequenceNumber; rtpSequenceNumber < frame.getBuffer().getRtpSequenceNumber(); rtpSequenceNumber++)
                    {
                        getNackBuffer().read(sequenceNumber, rtpSequenceNumber, -1, new CallbackActionDelegate<MediaFrame>("valmebex.mitavik.RtpTransport<TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.processReceiveFec", (theFrame) =>
                        {
                            processReceiveFec(theFrame);
                        }), null);
                        sequenceNumber++;
                    }
                    __nextNackBufferSequenceNumber = frame.getBuffer().getSequenceNumber();
                    __nextNackBufferRtpSequenceNumber = frame.getBuffer().getRtpSequenceNumber();
                }
                // A write the buffer rejects is counted as discarded.
                if (!getNackBuffer().write(frame))
                {
                    getPacketsDiscarded().increment();
                    if (__log.getIsDebugEnabled())
                        __log.debug("NACK buffer is discarding stale/duplicate packet for video stream.");
                }
                // Keeps reading while read returns true. Released frames advance the next numbers
                // through nackBufferReadFrameCallback, and gaps may produce NACKs through
                // nackBufferReadNackCallback.
                while (getNackBuffer().read(__nextNackBufferSequenceNumber, __nextNackBufferRtpSequenceNumber, frame.getTimestamp(),
                    new CallbackActionDelegate<MediaFrame>("valmebex.mitavik.RtpTransport<TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.nackBufferReadFrameCallback", (theFrame) =>
                    {
                        nackBufferReadFrameCallback(theFrame);
                    }),
                    new CallbackActionDelegate<GenericNackControlFrame>("valmebex.mitavik.RtpTransport<TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.nackBufferReadNackCallback", (nack) =>
                    {
                        nackBufferReadNackCallback(nack);
                    })))
                {
                }
            }
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <param name="packet">The packet.</param>
        /// <return>No doc available.</return>
        public override bool doResendPacket(RtpPacketPair packet)
        {
            SrtpTransport srtpTransport = getSrtpTransport();
            if (srtpTransport != null)
            {
                // The resent packet gets a fresh abs-send-time before it goes back out.
                preparePacketForResend(packet);
                srtpTransport.resendPacket(packet);
            }
            return true;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <param name="controlFrames">The control frames.</param>
        public override void doSendControlFrames(MediaControlFrame[] controlFrames)
        {
            // Control frames can go out before any media, so the local SSRC falls back to the
            // first configured local source.
            if (__currentLocalSynchronizationSource == 0)
            {
                long[] localSynchronizationSources = getLocalSynchronizationSources();
                if (localSynchronizationSources != null && localSynchronizationSources.Length > 0)
                    __currentLocalSynchronizationSource = localSynchronizationSources[0];
            }
            if (controlFrames.Length > 0)
            {
                foreach (MediaControlFrame frame in controlFrames)
                {
                    if (frame is PliControlFrame)
                    {
                        long currentTimestamp = ManagedStopwatch.getTimestamp();
                        // A PLI within the keyframe delay of the previous one makes the method
                        // return, and none of the frames in the array are sent.
                        if (__lastPliSendSystemTimestamp != -1 && currentTimestamp - __lastPliSendSystemTimestamp < getKeyFrameDelayTicks())
                            return;
                        __lastPliSendSystemTimestamp = currentTimestamp;
                        getPlisSent().increment();
                        if (__log.getIsDebugEnabled())
                            __log.debug(StringExtensions.format("Sending RTCP picture loss indication (PLI) for {0} stream (RTT={1}).", getType().toString(), getRoundTripTime()));
                    }
                    else if (frame is FirControlFrame)
                    {
                        int sequenceNumber = ((FirControlFrame)frame).getEntry().getSequenceNumber();
                        int delta = 1;
                        if (__lastFirSendSequenceNumber != -1)
                            delta = getFirSequenceNumberDelta(sequenceNumber, __lastFirSendSequenceNumber);
                        long currentTimestamp = ManagedStopwatch.getTimestamp();
                        // An FIR with an older sequence number, or the same one within the
                        // keyframe delay, also stops the whole send.
                        if (__lastFirSendSystemTimestamp != -1 && delta <= 0 && (delta != 0 || currentTimestamp - __lastFirSendSystemTimestamp < getKeyFrameDelayTicks()))
                            return;
                        __lastFirSendSystemTimestamp = currentTimestamp;
                        __lastFirSendSequenceNumber = sequenceNumber;
                        getFirsSent().increment();
                        if (__log.getIsDebugEnabled())
                            __log.debug(StringExtensions.format("Sending RTCP full intra request (FIR) for {0} stream (RTT={1}, SN={2}).", getType().toString(), getRoundTripTime(), sequenceNumber));
                    }
                }
                // Compound RTCP must start with a report, so one is put at the front unless the
                // caller supplied it; in the Inactive direction getReport returns null and nothing
                // is added.
                if (controlFrames.Length < 1 || (!(controlFrames[0] is SRControlFrame) && !(controlFrames[0] is RRControlFrame)))
                {
                    ReportControlFrame report = getReport();
                    if (report != null)
                    {
                        List<MediaControlFrame> frames = new List<MediaControlFrame>(controlFrames);
                        frames.Insert(0, report);
                        controlFrames = frames.ToArray();
                    }
                }
                // SDES goes in second place unless it is already there.
                if (controlFrames.Length < 2 || !(controlFrames[1] is SdesControlFrame))
                {
                    SdesControlFrame sdes = getSdes();
                    if (sdes != null)
                    {
                        List<MediaControlFrame> frames = new List<MediaControlFrame>(controlFrames);
                        frames.Insert(1, sdes);
                        controlFrames = frames.ToArray();
                    }
                }
                validateControlFrames(controlFrames);
            }
            SrtpTransport srtpTransport = getSrtpTransport();
            if (srtpTransport != null)
            {
                // Reads the composite action once, so a concurrent removal cannot null it between
                // the check and the invoke. Handlers see the completed frames before they go to
                // SRTP.
                IAction1 onSendControlFrames = _onSendControlFrames;
                if (onSendControlFrames != null)
                    onSendControlFrames.invoke(controlFrames);
                srtpTransport.sendControlFrames(controlFrames);
            }
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <param name="frame">The frame.</param>
        /// <return>No doc available.</return>
        public override int doSendFrame(MediaFrame frame)
        {
            if (frame.getBuffers().Length == 0)
            {
                __log.error("Frame has no buffers to send!");
                return MediaTransport.getSendFrameErrorNoBuffers();
            }
            // Only the packetized buffer is prepared; a frame without one fails before any
            // sequence numbers are used.
            MediaBuffer buffer = frame.getBuffer(true);
            if (buffer == null)
            {
                __log.error("Frame has no packetized buffers to send. Are you missing a packetizer?");
                return MediaTransport.getSendFrameErrorNoPacketizedBuffers();
            }
            int sendFrameResult = prepareBufferForSend(buffer, frame);
            if (sendFrameResult != MediaTransport.getSendFrameSuccess())
                return sendFrameResult;
            // The frame is stored for retransmission after its headers are set, so resends carry
            // the same sequence numbers.
            if (getNackEnabled())
                getSendBuffer().write(frame);
            return processSendFec(frame);
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public override bool doStart()
        {
            // Receiving is hooked up only when both RTP parameters and an SRTP transport are
            // present; otherwise start fails and nothing is attached.
            if (getParameters() == null)
            {
                __log.error("Cannot start RTP transport. Rtp.Parameters must be set.");
                return false;
            }
            if (getSrtpTransport() == null)
            {
                __log.error("Cannot start RTP transport. Srtp.Transport must be set.");
                return false;
            }
            attachTransportEvents();
            return true;
        }

        /// <summary>
        /// No doc available.
        /// </summary>
        /// <return>No doc available.</return>
        public override bool doStop()
        {
            detachTransportEvents();
            return true;
        }

        #endregion

        /// <summary>
        /// Opens a collection window under __lock: snapshots the octet counters in the estimator,
        /// suspends this item, resumes the closing item and lets stats through.
        /// </summary>
        internal virtual void startCollectingBWStats(ScheduledItem item)
        {
            lock(__lock)
            {
                _startCollectingBWStatsSI.setSuspended(true);
                __bandwidthEstimator.startCollectingBWStats(getOctetsSentRtp(), getOctetsReceivedRtp());
                _processBandwidthStatsSI.setSuspended(false);
                __ignoreStats = false;
            }
        }

        /// <summary>
        /// Adapts an Action&lt;T&gt; to IAction1; the object overload casts and forwards to the
        /// typed one.
        /// </summary>
        private class CallbackAction<T> : IAction1
        {
            public virtual void invoke(object value)
            {
                invoke((T)value);
            }

            private Action<T> _callback;

            public CallbackAction(Action<T> callback)
            {
                _callback = callback;
            }

            public virtual void invoke(T value)
            {
                _callback(value);
            }
        }

        /// <summary>
        /// Adds a string id so that registrations can be found and removed by id instead of by
        /// instance.
        /// </summary>
        private class CallbackActionDelegate<T> : CallbackAction<T>, IActionDelegate1
        {
            private string _id;

            public CallbackActionDelegate(string id, Action<T> callback) : base(callback)
            {
                _id = id;
            }

            public virtual string getId()
            {
                return _id;
            }
        }

        /// <summary>
        /// Function counterpart used to give the NACK buffer its array factory; the object overload
        /// casts the argument and returns the typed result boxed.
        /// </summary>
        private class CallbackFunctionDelegate<T, TResult> : IFunctionDelegate1
        {
            public virtual object invoke(object value)
            {
                return invoke((T)value);
            }

            private string _id;
            private Func<T, TResult> _callback;

            public CallbackFunctionDelegate(string id, Func<T, TResult> callback)
            {
                _id = id;
                _callback = callback;
            }

            public virtual TResult invoke(T value)
            {
                return _callback(value);
            }

            public virtual string getId()
            {
                return _id;
            }
        }
    }
}
