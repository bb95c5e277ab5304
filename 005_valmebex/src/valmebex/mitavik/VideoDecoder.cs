/*
 * Base for video decoders that tracks decoded-frame statistics and holds decoding back until a key
 * frame arrives. Incoming frames reach doProcessFrame through the MediaFrame overload. While
 * getDelayDecode is true, it checks each encoded buffer with isKeyFrame and either marks a key
 * frame as received or asks upstream for one through sendKeyFrameRequest. That request clears the
 * received flag again, so decoding stays gated until the next key frame. raiseFrame counts output
 * frames, records their size, starts the frame-rate clock and emits a one-time FrameDecoded stat,
 * and doProcessStatsFromInput copies these figures into the track stats.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using valmebex.mitavik;

namespace valmebex.mitavik
{
    /// <summary>
    /// Generic video decoder.
    /// </summary>
    public abstract partial class VideoDecoder : VideoPipe
    {
        /// <summary>
        /// Whether an encoded buffer holds a key frame (the codec's decoder says).
        /// </summary>
        protected internal abstract bool isKeyFrame(DataBuffer buffer);

		/// <summary>
		/// Switch, true by default, that lets getDelayDecode report a pending key frame.
		/// </summary>
		internal bool __delayDecodeOnPendingKeyFrame;
		internal bool __firstFrameDecoded;
		/// <summary>
		/// Stopwatch timestamp of the first raised frame, or -1 until one is raised; getFrameRate
		/// measures elapsed time from here.
		/// </summary>
		internal long __frameRateBaseSystemTimestamp;
		internal AtomicLong __framesDecoded;
		internal int _frameHeight;
		internal int _frameWidth;
		/// <summary>
		/// _keyFrameEverReceived stays true once any key frame has arrived and selects PLI over
		/// FIR; _keyFrameReceived is set by a key frame and cleared by each key frame request.
		/// </summary>
		internal bool _keyFrameEverReceived;
		internal bool _keyFrameReceived;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void sendKeyFrameRequest(string reason)
        {
            IVideoOutput videoOutput = (IVideoOutput)this.getInput();
            // Before any key frame has arrived, and with an input attached, a FIR carrying the
            // input's current FIR sequence number is sent. Once a key frame has been seen, or when
            // there is no input, a plain PLI is sent instead.
            if (this._keyFrameEverReceived || videoOutput == null)
            {
                if (Log.getIsVerboseEnabled())
                {
                    Log.verbose(StringExtensions.format("Video decoder raising picture loss indication (PLI). {0}", new object[]
                    {
                        reason
                    }));
                }
                this.raiseControlFrame(new PliControlFrame());
            }
            else
            {
                if (Log.getIsVerboseEnabled())
                {
                    Log.verbose(StringExtensions.format("Video decoder raising full intra request (FIR). {0}", new object[]
                    {
                        reason
                    }));
                }
                this.raiseControlFrame(new FirControlFrame(videoOutput.getFirSequenceNumber()));
            }
            // Clearing the flag makes getDelayDecode true again while delaying is enabled, so
            // frames stay gated until a key frame is seen. The full fence keeps this write ordered
            // before later memory accesses.
            this._keyFrameReceived = false;
            Thread.MemoryBarrier();
        }

        protected internal virtual bool getDelayDecode()
        {
            // True only while delaying is enabled and no key frame has arrived since the last
            // request. A new decoder starts out delaying, because both constructor defaults lead
            // here.
            return this.getDelayDecodeOnPendingKeyFrame() && !this._keyFrameReceived;
        }

        public virtual int getFrameWidth()
        {
            return this._frameWidth;
        }

        public virtual int getFrameHeight()
        {
            return this._frameHeight;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int getFrameRate()
        {
            if (this.__frameRateBaseSystemTimestamp == -1L)
            {
                return 0;
            }
            // This is an average since the first raised frame, not a recent-window rate. For
            // example, 90 frames over 3 seconds' worth of ticks gives 90 * ticksPerSecond / (3 *
            // ticksPerSecond) = 30. During the first second it reports 0.
            long elapsedTicks = ManagedStopwatch.getTimestamp() - this.__frameRateBaseSystemTimestamp;
            if (elapsedTicks < Constants.getTicksPerSecond())
            {
                return 0;
            }
            long scaledFrames = this.getFramesDecoded() * Constants.getTicksPerSecond();
            return (int)(scaledFrames / elapsedTicks);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long getFramesDecoded()
        {
            return this.__framesDecoded.getValue();
        }

        public virtual bool getDelayDecodeOnPendingKeyFrame()
        {
            return this.__delayDecodeOnPendingKeyFrame;
        }

        private void setFrameWidth(int value)
        {
            this._frameWidth = value;
        }

        private void setFrameHeight(int value)
        {
            this._frameHeight = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void raiseFrame(VideoFrame frame)
        {
            // Each raised frame counts as decoded, and the first one starts the frame-rate clock.
            this.__framesDecoded.increment();
            if (this.__frameRateBaseSystemTimestamp == -1L)
            {
                this.__frameRateBaseSystemTimestamp = ManagedStopwatch.getTimestamp();
            }
            // Dimensions come from the frame's last buffer, so a frame whose last buffer is not a
            // VideoBuffer fails the cast.
            this.setFrameWidth(((VideoBuffer)frame.getLastBuffer()).getWidth());
            this.setFrameHeight(((VideoBuffer)frame.getLastBuffer()).getHeight());
            // Only the first frame in the decoder's lifetime raises the FrameDecoded stat control
            // frame, stamped with the current stopwatch time.
            if (!this.__firstFrameDecoded)
            {
                this.__firstFrameDecoded = true;
                StatControlFrame statControlFrame = new StatControlFrame();
                statControlFrame.setType(StatControlFrameType.FrameDecoded);
                statControlFrame.setTimestamp(ManagedStopwatch.getTimestamp());
                this.raiseControlFrame(statControlFrame);
            }
            base.raiseFrame(frame);
        }

        protected internal virtual void doProcessFrame(VideoFrame frame, VideoBuffer inputBuffer)
        {
            // Only updates the key-frame flags and sends requests; it neither decodes nor raises
            // anything, and when delaying is off it does nothing.
            if (this.getDelayDecode())
            {
                if (this.isKeyFrame(inputBuffer.getDataBuffer()))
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
                        // A key frame after the first one advances the input's FIR sequence
                        // number.
                        IVideoOutput videoOutput = (IVideoOutput)this.getInput();
                        if (videoOutput != null)
                        {
                            videoOutput.incrementFirSequenceNumber();
                        }
                    }
                }
                else
                {
                    // Every non-key buffer that arrives while gated sends its own request; this
                    // class has no per-frame guard against repeats.
                    this.sendKeyFrameRequest("Decoder needs keyframe.");
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doProcessStatsFromInput(MediaTrackStats stats)
        {
            base.doProcessStatsFromInput(stats);
            stats.setFrameWidth(this.getFrameWidth());
            stats.setFrameHeight(this.getFrameHeight());
            stats.setFrameRate(this.getFrameRate());
            stats.setFramesDecoded(this.getFramesDecoded());
        }

        public virtual void setDelayDecodeOnPendingKeyFrame(bool value)
        {
            this.__delayDecodeOnPendingKeyFrame = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VideoDecoder(VideoFormat inputFormat, VideoFormat outputFormat) : base(inputFormat, outputFormat)
        {
            this._keyFrameReceived = false;
            this._keyFrameEverReceived = false;
            // Flags start cleared and delaying starts enabled, so decoding stays gated until the
            // first key frame; -1 marks the frame-rate clock as not started.
            Thread.MemoryBarrier();
            this.__delayDecodeOnPendingKeyFrame = true;
            this.__firstFrameDecoded = false;
            this.__frameRateBaseSystemTimestamp = -1L;
            this.__framesDecoded = new AtomicLong();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void raiseFrame(MediaFrame mf)
        {
            // Routes the generic pipeline call to the typed overload; a frame that is not a
            // VideoFrame throws InvalidCastException.
            this.raiseFrame((VideoFrame)mf);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb)
        {
            // Routes the generic call to the typed overload, so both arguments must be video types
            // or the casts throw.
            this.doProcessFrame((VideoFrame)mf, (VideoBuffer)mb);
        }
    }
}
