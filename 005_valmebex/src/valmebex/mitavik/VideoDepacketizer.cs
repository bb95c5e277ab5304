/*
 * Reassembles codec payload fragments carried in RTP packets into whole encoded video frames. Each
 * packet reaches doProcessFrame, which checks its sequence number against the last one and turns
 * it into a fragment through the subclass's doCreateFragment. Fragments collect in
 * _pendingFragments until the list runs from a first-marked to a last-marked fragment; they are
 * then concatenated into one pooled buffer and raised as a single VideoBuffer. A sequence gap
 * discards the pending set and sends a key frame request, and while delaying is enabled, whole
 * frames are dropped until isKeyFrame accepts one. Counters for received, dropped and corrupted
 * frames feed doProcessStatsFromInput.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using valmebex.mitavik;
using ikvm.@internal;
using IKVM.Attributes;

namespace valmebex.mitavik
{
    /// <summary>
    /// Video depacketizer generic base class.
    /// </summary>
    [Signature("<TFragment:Lfm/mitavik/VideoFragment;>Lfm/mitavik/VideoPipe;")]
    public abstract partial class VideoDepacketizer : VideoPipe
    {
        /// <summary>
        /// Logger shared by all instances, created in the static constructor.
        /// </summary>
        private static ILog __log;

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void ensureInitialized()
        {
        }

		internal bool __delayDepacketizeOnPendingKeyFrame;
		internal AtomicLong __framesCorrupted;
		internal AtomicLong __framesDropped;
		internal AtomicLong __framesReceived;
		/// <summary>
		/// Limits sendKeyFrameRequest to one request per incoming packet; doProcessFrame clears it
		/// at the start of each call.
		/// </summary>
		internal bool __sentKeyFrameRequestForCurrentFrame;
		internal bool _keyFrameEverReceived;
		internal bool _keyFrameReceived;
		/// <summary>
		/// Sequence number of the last accepted packet, or -1 before the first.
		/// </summary>
		internal long _lastSequenceNumber;
		/// <summary>
		/// Fragments of the frame being assembled, in arrival order; each holds a keep() on its
		/// buffer until it is freed.
		/// </summary>
		internal java.util.ArrayList _pendingFragments;

        /// <summary>
        /// Makes a fragment of the codec's payload from one RTP packet.
        /// </summary>
        protected internal abstract VideoFragment doCreateFragment(RtpPacketHeader header, DataBuffer buffer);

        /// <summary>
        /// Whether the depacketized frame is a key frame.
        /// </summary>
        protected internal abstract bool isKeyFrame(DataBuffer buffer);

        static VideoDepacketizer()
        {
            VideoDepacketizer.__log = Log.getLogger(ClassLiteral<VideoDepacketizer>.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void sendKeyFrameRequest(string reason)
        {
            // Because of this guard, the gap check and the key-frame check within one packet send
            // at most one PLI or FIR between them.
            if (!this.__sentKeyFrameRequestForCurrentFrame)
            {
                this.__sentKeyFrameRequestForCurrentFrame = true;
                Thread.MemoryBarrier();
                IVideoOutput videoOutput = (IVideoOutput)this.getInput();
                // Before any key frame, and with an input attached, a FIR with the input's current
                // FIR sequence number is sent; otherwise a PLI is sent.
                if (this._keyFrameEverReceived || videoOutput == null)
                {
                    if (VideoDepacketizer.__log.getIsVerboseEnabled())
                    {
                        VideoDepacketizer.__log.verbose(StringExtensions.format("Video decoder raising picture loss indication (PLI). {0}", new object[]
                        {
                            reason
                        }));
                    }
                    this.raiseControlFrame(new PliControlFrame());
                }
                else
                {
                    if (VideoDepacketizer.__log.getIsVerboseEnabled())
                    {
                        VideoDepacketizer.__log.verbose(StringExtensions.format("Video decoder raising full intra request (FIR). {0}", new object[]
                        {
                            reason
                        }));
                    }
                    this.raiseControlFrame(new FirControlFrame(videoOutput.getFirSequenceNumber()));
                }
                // Clearing the flag re-enables gating, so assembled frames are dropped until the
                // next key frame.
                this._keyFrameReceived = false;
                Thread.MemoryBarrier();
            }
        }

        protected internal virtual bool getDelayDepacketize()
        {
            return this.getDelayDepacketizeOnPendingKeyFrame() && !this._keyFrameReceived;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long getFramesReceived()
        {
            return this.__framesReceived.getValue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long getFramesDropped()
        {
            return this.__framesDropped.getValue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long getFramesCorrupted()
        {
            return this.__framesCorrupted.getValue();
        }

        public virtual bool getDelayDepacketizeOnPendingKeyFrame()
        {
            return this.__delayDepacketizeOnPendingKeyFrame;
        }

        private static VideoFormat cloneFormat(VideoFormat format, bool isPacketized)
        {
            // The same source format gives both sides: the clone used as input is marked
            // packetized, and the one used as output is not.
            VideoFormat videoFormat = format.clone();
            videoFormat.setIsPacketized(isPacketized);
            return videoFormat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VideoDepacketizer(VideoFormat format) : base(VideoDepacketizer.cloneFormat(format, true), VideoDepacketizer.cloneFormat(format, false))
        {
            this._keyFrameReceived = false;
            this._keyFrameEverReceived = false;
            Thread.MemoryBarrier();
            this._lastSequenceNumber = -1L;
            this._pendingFragments = new java.util.ArrayList();
            this.__delayDepacketizeOnPendingKeyFrame = true;
            this.__sentKeyFrameRequestForCurrentFrame = false;
            Thread.MemoryBarrier();
            this.__framesReceived = new AtomicLong();
            this.__framesDropped = new AtomicLong();
            this.__framesCorrupted = new AtomicLong();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void doProcessFrame(VideoFrame frame, VideoBuffer inputBuffer)
        {
            // Reset for each packet, so this packet may send one key frame request.
            this.__sentKeyFrameRequestForCurrentFrame = false;
            Thread.MemoryBarrier();
            long sequenceNumber = inputBuffer.getSequenceNumber();
            if (this._lastSequenceNumber == -1L)
            {
                // Seeding with sequenceNumber - 1 makes the first packet look contiguous: a first
                // packet numbered 500 sets the last number to 499 and passes the gap check.
                this._lastSequenceNumber = sequenceNumber - 1L;
            }
            // Duplicates and late packets throw, e.g. 10 after 10 or 9 after 10, so callers must
            // deliver packets in strictly increasing order.
            if (sequenceNumber <= this._lastSequenceNumber)
            {
                java.lang.Exception exception = new java.lang.Exception("Video depacketizer cannot process unordered packets.");
                throw new java.lang.RuntimeException(exception);
            }
            VideoFragment videoFragment = this.doCreateFragment(inputBuffer.getRtpHeader(), inputBuffer.getDataBuffer());
            // The keep() taken here is released later by a free() on whichever path discards or
            // assembles this fragment.
            videoFragment.getBuffer().keep();
            // A gap means packets were lost; with last 10 and current 13, packets 11 and 12 are
            // missing. The pending fragments are freed, one frame is counted as received,
            // corrupted and dropped, and a key frame is requested.
            if (sequenceNumber - this._lastSequenceNumber > 1L)
            {
                this.sendKeyFrameRequest("Video depacketizer needs keyframe.");
                java.util.Iterator iterator = this._pendingFragments.iterator();
                while (iterator.hasNext())
                {
                    VideoFragment videoFragment2 = (VideoFragment)iterator.next();
                    videoFragment2.getBuffer().free();
                    videoFragment2.destroy();
                }
                this._pendingFragments.clear();
                this.__framesReceived.increment();
                this.__framesCorrupted.increment();
                this.__framesDropped.increment();
                // A packet that does not begin a frame cannot start a new assembly, so it is
                // discarded. _lastSequenceNumber still advances, so packet 14 would then count as
                // contiguous.
                if (!videoFragment.getFirst())
                {
                    this._lastSequenceNumber = sequenceNumber;
                    videoFragment.getBuffer().free();
                    videoFragment.destroy();
                    return;
                }
            }
            this._lastSequenceNumber = sequenceNumber;
            // A mid-frame fragment with nothing pending has no start to attach to. It is counted
            // as received and corrupted, but not dropped, and then freed.
            if (ArrayListExtensions.getCount(this._pendingFragments) == 0 && !videoFragment.getFirst())
            {
                this.__framesReceived.increment();
                this.__framesCorrupted.increment();
                if (VideoDepacketizer.__log.getIsDebugEnabled())
                {
                    VideoDepacketizer.__log.debug(StringExtensions.format("Video depacketizer is ignoring unrecognized video packet ({0} bytes).", new object[]
                    {
                        IntegerExtensions.toString(java.lang.Integer.valueOf(videoFragment.getBuffer().getLength()))
                    }));
                }
                videoFragment.getBuffer().free();
                videoFragment.destroy();
            }
            else
            {
                this._pendingFragments.add(videoFragment);
                VideoFragment videoFragment3 = (VideoFragment)ArrayListExtensions.getItem(this._pendingFragments).get(0);
                VideoFragment videoFragment4 = (VideoFragment)ArrayListExtensions.getItem(this._pendingFragments).get(ArrayListExtensions.getCount(this._pendingFragments) - 1);
                // The frame is complete when the oldest pending fragment starts a frame and the
                // newest one ends a frame.
                if (videoFragment3.getFirst() && videoFragment4.getLast())
                {
                    // Two passes: the first sums the lengths to size the pooled buffer, and the
                    // second copies the fragments in order. Fragments of 1200, 1200 and 300 bytes
                    // fill a 2700-byte buffer at offsets 0, 1200 and 2400.
                    int length = 0;
                    java.util.Iterator iterator2 = this._pendingFragments.iterator();
                    while (iterator2.hasNext())
                    {
                        VideoFragment videoFragment5 = (VideoFragment)iterator2.next();
                        length += videoFragment5.getBuffer().getLength();
                    }
                    int offset = 0;
                    DataBuffer dataBuffer = DataBufferPool.getInstance().take(length);
                    java.util.Iterator iterator3 = this._pendingFragments.iterator();
                    while (iterator3.hasNext())
                    {
                        VideoFragment videoFragment6 = (VideoFragment)iterator3.next();
                        // write reports the next offset through the holder, and that value becomes
                        // the start of the following fragment.
                        IntegerHolder integerHolder = new IntegerHolder(offset);
                        dataBuffer.write(videoFragment6.getBuffer(), offset, integerHolder);
                        offset = integerHolder.getValue();
                        videoFragment6.getBuffer().free();
                        videoFragment6.destroy();
                    }
                    this._pendingFragments.clear();
                    // Runs only while gated. A key frame opens the gate: the first one ever sets
                    // _keyFrameEverReceived, and later ones advance the input's FIR sequence
                    // number. A non-key frame requests a key frame, unless this packet already did
                    // so after a gap.
                    if (this.getDelayDepacketize())
                    {
                        if (this.isKeyFrame(dataBuffer))
                        {
                            this._keyFrameReceived = true;
                            Thread.MemoryBarrier();
                            if (!this._keyFrameEverReceived)
                            {
                                this._keyFrameEverReceived = true;
                                Thread.MemoryBarrier();
                            }
                            else
                            {
                                IVideoOutput videoOutput = (IVideoOutput)this.getInput();
                                if (videoOutput != null)
                                {
                                    videoOutput.incrementFirSequenceNumber();
                                }
                            }
                        }
                        else
                        {
                            this.sendKeyFrameRequest("Video depacketizer needs keyframe.");
                        }
                    }
                    this.__framesReceived.increment();
                    // Checked again after the key-frame test, so the key frame that opens the gate
                    // is itself raised, while the frames before it count as dropped.
                    if (this.getDelayDepacketize())
                    {
                        this.__framesDropped.increment();
                    }
                    else
                    {
                        // Width and height come from the packet's VideoBuffer, and the output
                        // format is the non-packetized clone.
                        frame.addBuffer(new VideoBuffer(inputBuffer.getWidth(), inputBuffer.getHeight(), dataBuffer, (VideoFormat)this.getOutputFormat()));
                        this.raiseFrame(frame);
                    }
                    // Releases the depacketizer's own hold on the assembled buffer on both the
                    // raise path and the drop path.
                    dataBuffer.free();
                }
                else
                {
                    VideoFragment videoFragment7 = (VideoFragment)ArrayListExtensions.getItem(this._pendingFragments).get(ArrayListExtensions.getCount(this._pendingFragments) - 1);
                    // Here the oldest fragment does not start a frame, so once the newest one ends
                    // a frame this set can never complete; it is freed without counting a frame.
                    if (videoFragment7.getLast())
                    {
                        java.util.Iterator iterator4 = this._pendingFragments.iterator();
                        while (iterator4.hasNext())
                        {
                            VideoFragment videoFragment8 = (VideoFragment)iterator4.next();
                            videoFragment8.getBuffer().free();
                            videoFragment8.destroy();
                        }
                        this._pendingFragments.clear();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doProcessStatsFromInput(MediaTrackStats stats)
        {
            base.doProcessStatsFromInput(stats);
            // Adds the three frame counters to the stats coming from the input side.
            stats.setFramesReceived(this.getFramesReceived());
            stats.setFramesDropped(this.getFramesDropped());
            stats.setFramesCorrupted(this.getFramesCorrupted());
        }

        protected internal override bool getAllowDiagnosticTimer()
        {
            return false;
        }

        public virtual void setDelayDepacketizeOnPendingKeyFrame(bool value)
        {
            this.__delayDepacketizeOnPendingKeyFrame = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VideoDepacketizer(IVideoOutput input) : this((VideoFormat)input.getOutputFormat())
        {
            // Both formats are built from the input's output format before that input is attached.
            base.addInput(input);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb)
        {
            // Routes the generic call to the typed overload; non-video arguments fail the casts.
            this.doProcessFrame((VideoFrame)mf, (VideoBuffer)mb);
        }
    }
}
