/*
 * Base for video encoders that records frame size and encoded-frame statistics, and turns key
 * frame requests into a force-key-frame flag. processFrame stores the incoming frame's size before
 * passing the frame on. raiseFrame counts each encoded frame and starts the frame-rate clock on
 * the first one, and doProcessStatsFromOutput reports these figures. A PLI or FIR arriving through
 * doProcessControlFrames sets the flag that getForceKeyFrame exposes; nothing in this class sets
 * it back to false.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using valmebex.mitavik;

namespace valmebex.mitavik
{
    /// <summary>
    /// Generic video encoder.
    /// </summary>
    public abstract partial class VideoEncoder : VideoPipe
    {
        private bool _forceKeyFrame;

        /// <summary>
        /// Gets whether the next frame is encoded as a key frame.
        /// </summary>
        public virtual bool getForceKeyFrame()
        {
            return _forceKeyFrame;
        }

        /// <summary>
        /// Sets whether the next frame is encoded as a key frame (set on PLI/FIR).
        /// </summary>
        public virtual void setForceKeyFrame(bool value)
        {
            _forceKeyFrame = value;
        }

		internal long __frameRateBaseSystemTimestamp;
		internal AtomicLong __framesEncoded;
		internal int _frameHeight;
		internal int _frameWidth;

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
            // This is the same average the decoder uses: frames encoded since the first one times
            // ticks per second, divided by elapsed ticks. For example, 60 frames over 2 seconds
            // gives 30. It returns 0 before the first frame and during the first second.
            long elapsedTicks = ManagedStopwatch.getTimestamp() - this.__frameRateBaseSystemTimestamp;
            if (elapsedTicks < Constants.getTicksPerSecond())
            {
                return 0;
            }
            long scaledFrames = this.getFramesEncoded() * Constants.getTicksPerSecond();
            return (int)(scaledFrames / elapsedTicks);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long getFramesEncoded()
        {
            return this.__framesEncoded.getValue();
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
        public virtual bool processFrame(VideoFrame frame)
        {
            // The size comes from the input frame's last buffer and is stored before
            // base.processFrame runs, whatever it then returns.
            this.setFrameWidth(((VideoBuffer)frame.getLastBuffer()).getWidth());
            this.setFrameHeight(((VideoBuffer)frame.getLastBuffer()).getHeight());
            return base.processFrame(frame);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void raiseFrame(VideoFrame frame)
        {
            // Counts only frames the encoder actually raises; the first one starts the frame-rate
            // clock.
            this.__framesEncoded.increment();
            if (this.__frameRateBaseSystemTimestamp == -1L)
            {
                this.__frameRateBaseSystemTimestamp = ManagedStopwatch.getTimestamp();
            }
            base.raiseFrame(frame);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doProcessControlFrames(MediaControlFrame[] controlFrames)
        {
            MediaControlFrame[] array = controlFrames;
            for (int i = 0; i < array.Length; i++)
            {
                MediaControlFrame mediaControlFrame = array[i];
                // PLI and FIR both just request a key frame, and other control frame types are
                // ignored here. Every control frame, handled or not, still goes to the base
                // afterwards.
                if (mediaControlFrame is PliControlFrame)
                {
                    this.setForceKeyFrame(true);
                    Log.debug(StringExtensions.format("Video encoder processing picture loss indication (PLI).", new object[0]));
                }
                else if (mediaControlFrame is FirControlFrame)
                {
                    this.setForceKeyFrame(true);
                    Log.debug(StringExtensions.format("Video encoder processing full intra request (FIR).", new object[0]));
                }
            }
            base.doProcessControlFrames(controlFrames);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doProcessStatsFromOutput(MediaTrackStats stats)
        {
            base.doProcessStatsFromOutput(stats);
            stats.setFrameWidth(this.getFrameWidth());
            stats.setFrameHeight(this.getFrameHeight());
            stats.setFrameRate(this.getFrameRate());
            stats.setFramesEncoded(this.getFramesEncoded());
        }

        public override int getMaxInputBitrate()
        {
            return -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VideoEncoder(VideoFormat inputFormat, VideoFormat outputFormat) : base(inputFormat, outputFormat)
        {
            // -1 marks the frame-rate clock as not started until the first raised frame.
            this.__frameRateBaseSystemTimestamp = -1L;
            this.__framesEncoded = new AtomicLong();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool processFrame(MediaFrame mf)
        {
            // Routes the generic call to the typed overload, which records the frame size; a
            // non-video frame fails the cast.
            return this.processFrame((VideoFrame)mf);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void raiseFrame(MediaFrame mf)
        {
            // Routes to the typed overload so that frames raised through the generic path are
            // counted too.
            this.raiseFrame((VideoFrame)mf);
        }
    }
}
