using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ikvm.@internal;
using java.lang;
using java.util;

namespace valmebex.mitavik
{
    /// <summary>
    /// Regroups incoming audio into frames of exactly getFrameDuration() ms, pads timing gaps with
    /// zero bytes, and makes timestamps when frames have none.
    /// </summary>
    public class SoundReframerContext 
    {
        private List onFrame;
        private IAction1 _onFrame;
        private int timestampResetInterval;
        private int frameDataLength;
        private int frameTimestampDelta;
        private DataBuffer pendingData;
        private int pendingDataOffset;
        private long endTimestamp;
        private bool autoTimestamping;
        private long autoBaseSystemTimestamp;
        private long autoBaseTimestamp;
        private long nextAutoTimestamp;
        private long lastAutoTimestamp;
        private AudioConfig _config;
        private bool _disableTimestampReset;
        private bool _forceTimestampReset;
        private int _frameDuration;

        public SoundReframerContext(int frameDuration, AudioConfig config) 
        {
            this.onFrame = new java.util.ArrayList();
            this._onFrame = null;
            this.timestampResetInterval = 1000;
            this.frameDataLength = -1;
            this.frameTimestampDelta = -1;
            this.pendingData = null;
            this.pendingDataOffset = 0;
            this.endTimestamp = (long) -1;
            this.autoTimestamping = false;
            this.autoBaseSystemTimestamp = (long) -1;
            this.autoBaseTimestamp = (long) -1;
            this.nextAutoTimestamp = (long) 0;
            this.lastAutoTimestamp = (long) -1;

            // A non-positive duration falls back to 20 ms.
            if (frameDuration <= 0) {
                frameDuration = 20;
            }

            setFrameDuration(frameDuration);
            setConfig(config);
            // Bytes per output frame, with 2 bytes per sample. For 48000 Hz, 2 channels and 20 ms:
            // 48000 * 2 * 2 * 20 / 1000 = 3840.
            this.frameDataLength = getConfig().getClockRate() * getConfig().getChannelCount() *  2 * getFrameDuration() / Constants.getMillisecondsPerSecond();
            // Timestamp units per frame, e.g. 20 * 48000 / 1000 = 960.
            this.frameTimestampDelta = getFrameDuration() * getConfig().getClockRate() / Constants.getMillisecondsPerSecond();
            // Holds exactly one output frame. Its length is the target that doProcessFrame fills.
            this.pendingData = valmebex.mitavik.DataBuffer.allocate(this.frameDataLength, true);
        }

        public virtual void addOnFrame(IAction1 value) {
            if (value != null) {
                // The dispatcher is made on first subscribe, and removeOnFrame drops it when the
                // list empties. Until then raise does nothing.
                if (this._onFrame == null) {
                    this._onFrame = new SoundReframerContext.OnFrameDispatcher(this);
                }

                this.onFrame.add((object)value);
            }
        }

        /// <summary>
        /// Gets whether automatic timestamp reset is disabled.///If enabled, then when audio capture backends experience gaps,///Panel will first attempt to auto-restore the correct timestamp///(by calculating the timestamp using timestamp delta/clock rate).//// If the reset interval is too restrictive, try increasing this value.//// Disabling this value is useful if your backend will naturally///insert gaps and Panel needs to leave the timings alone
        /// </summary>
        public virtual bool getDisableTimestampReset() {
            return this._disableTimestampReset;
        }

        /// <summary>
        /// Gets whether automatic timestamp reset is forced.///If enabled, the next frame will be adjusted, using statistical///information about the timestamp counter. Use this if the///source clock rate is incorrect and causes lag to build.///Only works for 1 frame.
        /// </summary>
        public virtual bool getForceTimestampReset() {
            return this._forceTimestampReset;
        }

        /// <summary>
        /// Gets the frame duration, in milliseconds.
        /// </summary>
        public virtual int getFrameDuration() {
            return this._frameDuration;
        }

        /// <summary>
        /// Gets the minimum interval between forced audio timestamp resets, in milliseconds.
        /// </summary>
        public virtual int getTimestampResetInterval() {
            return this.timestampResetInterval;
        }

        public virtual void processFrame(AudioFrame frame, AudioBuffer inputBuffer) {
            DataBuffer inputDataBuffer = inputBuffer.getDataBuffer();

            int timestampDelta = this.dataLengthToTimestampDelta(inputDataBuffer.getLength());

            // auto-advance timestamp if it's missing or if auto-timestamping was previously enabled (to fix out-of-order frames)//
            if (frame.getTimestamp() == -1L || this.autoTimestamping) {
                frame.setTimestamp(this.autoTimestamp(timestampDelta));

                // The first auto timestamp becomes the base that system timestamps are derived
                // from.
                if (this.autoBaseTimestamp == -1L) {
                    this.autoBaseTimestamp = frame.getTimestamp();
                }

                frame.setSystemTimestamp(MediaFrame.calculateSystemTimestamp(this.autoBaseSystemTimestamp, frame.getTimestamp(), this.getConfig().getClockRate(), this.autoBaseTimestamp));
            }

            // establish correct timestamp of first buffer//
            if (this.endTimestamp == -1L) {
                this.endTimestamp = frame.getTimestamp();
            }

            // aggregate stale frames//
            int staleFrames = (int)(frame.getTimestamp() - this.endTimestamp);
            if (staleFrames > 0) {
                int staleDataLength = this.timestampDeltaToDataLength(staleFrames);
                // A gap that fits in the partial frame is appended as silence. A larger gap drops
                // whole frames of silence: only the remainder is kept, as zeros from offset 0, and
                // pending audio is overwritten. Example: 3840-byte frame, offset 1000, gap 6000
                // bytes gives (1000 + 6000) % 3840 = 3160.
                if (this.dataLengthToTimestampDelta(this.pendingDataOffset) + staleFrames < this.frameTimestampDelta) {
                    this.pendingData.set((byte)0, this.pendingDataOffset, staleDataLength);
                    this.pendingDataOffset += staleDataLength;
                }
                else {
                    this.pendingDataOffset = (this.pendingDataOffset + staleDataLength) % this.pendingData.getLength();
                    this.pendingData.set((byte)0, 0, this.pendingDataOffset);
                }

                // Keeps endTimestamp aligned with the padded data so doProcessFrame computes the
                // right start timestamp.
                this.endTimestamp += staleFrames;

                // Logs only gaps longer than one frame, and not while auto-timestamping, which
                // logs its own resyncs.
                if (valmebex.mitavik.Log.getIsInfoEnabled() && !this.autoTimestamping && this.timestampDeltaToDuration(staleFrames) > this.getFrameDuration()) {
                    valmebex.mitavik.Log.info(StringExtensions.format("Audio gap detected ({0} samples at {1}Hz = {2}ms).", Integer.toString(staleFrames), Integer.toString(this.getConfig().getClockRate()), Integer.toString(this.timestampDeltaToDuration(staleFrames))));
                }
            }

            this.doProcessFrame(frame, inputBuffer, inputDataBuffer);

            // Must come after doProcessFrame, which needs endTimestamp as it stood before this
            // buffer.
            this.endTimestamp += timestampDelta;
        }

        /// <summary>
        /// Sets whether automatic timestamp reset is disabled.///If enabled, then when audio capture backends experience gaps,///Panel will first attempt to auto-restore the correct timestamp///(by calculating the timestamp using timestamp delta/clock rate).//// If the reset interval is too restrictive, try increasing this value.//// Disabling this value is useful if your backend will naturally///insert gaps and Panel needs to leave the timings alone
        /// </summary>
        public virtual void setDisableTimestampReset(bool value) {
            this._disableTimestampReset = value;
        }

        /// <summary>
        /// Sets whether automatic timestamp reset is forced.///If enabled, the next frame will be adjusted, using statistical///information about the timestamp counter. Use this if the///source clock rate is incorrect and causes lag to build.///Only works for 1 frame.
        /// </summary>
        public virtual void setForceTimestampReset(bool value) {
            this._forceTimestampReset = value;
        }

        /// <summary>
        /// Sets the minimum interval between forced audio timestamp resets, in milliseconds.
        /// </summary>
        public virtual void setTimestampResetInterval(int value) {
            this.timestampResetInterval = value;
        }

        internal static List getOnFrameList(SoundReframerContext context) {
            return context.onFrame;
        }

        /// <summary>
        /// Gets the input audio configuration.
        /// </summary>
        public virtual AudioConfig getConfig() {
            return this._config;
        }

        private void raise(AudioFrame frame) {
            if (this._onFrame != null) {
                this._onFrame.invoke(frame);
            }
        }

        private int dataLengthToTimestampDelta(int dataLength) {
            // Bytes to samples per channel, e.g. 3840 / (2 * 2) = 960.
            return dataLength / (this.getConfig().getChannelCount() * 2);
        }

        /// <summary>
        /// Returns the timestamp for a buffer of timestampDelta units and reserves the next one.
        /// The finally block clears the force flag, so a forced reset applies to one call even if
        /// this throws.
        /// </summary>
        protected internal virtual long autoTimestamp(int timestampDelta) {
            try { 
                this.autoTimestamping = true;

                bool forceReset = this.getForceTimestampReset();
                long currentSystemTimestamp = valmebex.mitavik.ManagedStopwatch.getTimestamp();
                if (this.autoBaseSystemTimestamp == -1L) {
                    this.autoTimestamping = true;
                    this.autoBaseSystemTimestamp = currentSystemTimestamp;
                }

                long timestamp = this.nextAutoTimestamp;

                if (!this.getDisableTimestampReset()) {
                    // Elapsed wall time in ms compared with the time the timestamp implies. For
                    // example, 96000 at 48000 Hz is 2000 ms; a wall time of 3510 ms gives 1510,
                    // above the default 1000, so a reset happens.
                    long currentTimeDelta = (currentSystemTimestamp - this.autoBaseSystemTimestamp) / Constants.getTicksPerMillisecond();
                    long referenceTimeDelta = timestamp * Constants.getMillisecondsPerSecond() / this.getConfig().getClockRate();

                    long stampDelta = currentTimeDelta - referenceTimeDelta;
                    if (forceReset) {
                        if (valmebex.mitavik.Log.getIsInfoEnabled()) {
                            valmebex.mitavik.Log.info("Audio timestamp reset requested.");
                        }
                    }
                    else {
                        if (stampDelta > this.getTimestampResetInterval()) {
                            forceReset = true;
                            if (valmebex.mitavik.Log.getIsInfoEnabled()) {
                                valmebex.mitavik.Log.info(StringExtensions.format("Audio gap detected ({0} ms). Synchronizing timestamp with wall clock.", Long.toString(stampDelta)));
                            }
                        }
                    }

                    if (forceReset) {
                        // Jumps to the wall-clock position, rounded down to a frame boundary: 3510
                        // ms gives 168480, then 168480 - 168480 % 960 = 168000.
                        timestamp = (currentTimeDelta * this.getConfig().getClockRate() / Constants.getMillisecondsPerSecond());
                        timestamp = timestamp - timestamp % this.frameTimestampDelta;

                        // Never reissues or goes below the last timestamp, so output stays
                        // increasing.
                        while (timestamp <= this.lastAutoTimestamp) {
                            timestamp += this.frameTimestampDelta;
                        }
                    }
                }

                // The counters keep the unwrapped value. Only the returned timestamp is folded
                // into 32 bits.
                this.nextAutoTimestamp = timestamp + timestampDelta;
                this.lastAutoTimestamp = timestamp;

                // Folds into the 32-bit timestamp range (2^32).
                while (timestamp >= 0x100000000L) {
                    timestamp -= 0x100000000L;
                }

                return timestamp;
            }
            finally {
                // only one frame //
                this.setForceTimestampReset(false);
            }
        }

        private int timestampDeltaToDataLength(int timestampDelta) {
            return timestampDelta * this.getConfig().getChannelCount() * 2;
        }

        private int timestampDeltaToDuration(int timestampDelta) {
            // Timestamp units to ms, e.g. 960 * 1000 / 48000 = 20.
            return timestampDelta * 1000 / this.getConfig().getClockRate();
        }

        private void doProcessFrame(AudioFrame frame, AudioBuffer inputBuffer, DataBuffer inputDataBuffer) {
            // A buffer that is already one frame long, with nothing pending, is passed through
            // unchanged.
            if (frame.getDuration() == this.getFrameDuration() && this.pendingDataOffset == 0) {
                this.raise(frame);
                return;
            }

            int inputOffset = 0;
            // Start of the pending audio: endTimestamp, which does not yet include this buffer,
            // minus the samples already held.
            long pendingStartTimestamp = this.endTimestamp - this.dataLengthToTimestampDelta(this.pendingDataOffset);
            while (inputOffset < inputDataBuffer.getLength()) {
                int remainingPendingLength = this.pendingData.getLength() - this.pendingDataOffset;
                // Copies only what fits in the current frame. The rest loops into the next frame.
                int writeLength = MathAssistant.min(inputDataBuffer.getLength() - inputOffset, remainingPendingLength);

                this.pendingData.write(inputDataBuffer.subset(inputOffset, writeLength), this.pendingDataOffset);
                this.pendingDataOffset += writeLength;
                inputOffset += writeLength;

                if (this.pendingData.getLength() == this.pendingDataOffset) {
                    // Handlers get the shared pendingData buffer, which is overwritten by the
                    // following input once raise returns.
                    AudioFrame outputFrame = (AudioFrame)frame.clone();
                    outputFrame.setDuration(this.getFrameDuration());
                    outputFrame.setTimestamp(pendingStartTimestamp);
                    outputFrame.removeBuffers();
                    outputFrame.addBuffer(new valmebex.mitavik.AudioBuffer(this.pendingData, (valmebex.mitavik.AudioFormat)(object)inputBuffer.getFormat()));

                    pendingStartTimestamp += this.frameTimestampDelta;

                    this.raise(outputFrame);

                    this.pendingDataOffset = 0;
                }
            }
        }

        private void setFrameDuration(int value) {
            this._frameDuration = value;
        }

        private void setConfig(AudioConfig value) {
            this._config = value;
        }

        private int dataLengthToDuration(int dataLength) {
            return dataLength * valmebex.mitavik.Constants.getMillisecondsPerSecond() / (this.getConfig().getClockRate() * this.getConfig().getChannelCount() * 2);
        }

        private int durationToDataLength(int duration) {
            return this.getConfig().getClockRate() * this.getConfig().getChannelCount() * 2 * duration / valmebex.mitavik.Constants.getMillisecondsPerSecond();
        }

        private int durationToTimestampDelta(int duration) {
            return duration * this.getConfig().getClockRate() / 1000;
        }


        /// <summary>
        /// Removes a delegate from the onFrame event.
        /// </summary>
        /// <param name="value">Event delegate.</param>
        public virtual void removeOnFrame(IAction1 value) {
            if (value is valmebex.mitavik.IActionDelegate1) {
                // Delegate wrappers are matched by id, so a different wrapper instance with the
                // same id removes the registered one.
                IAction1 _value = Global.findIActionDelegate1WithId(this.onFrame, ((valmebex.mitavik.IActionDelegate1)value).getId());
                if (_value != null) {
                    value = _value;
                }
            }
            this.onFrame.remove((object)value);
            if (this.onFrame.size() == 0) {
                this._onFrame = null;
            }
        }

        internal class OnFrameDispatcher : IAction1
        {
            internal SoundReframerContext owner;

            internal OnFrameDispatcher(SoundReframerContext owner) {
                this.owner = owner;
            }

            public virtual void invoke(AudioFrame frame) {
                // Iterates a copy so handlers may add or remove handlers during dispatch.
                Iterator iterator = new java.util.ArrayList((java.util.Collection)SoundReframerContext.getOnFrameList(this.owner)).iterator();
                while (iterator.hasNext()) {
                    IAction1 action = (IAction1)iterator.next();
                    action.invoke(frame);
                }
            }

            public virtual void invoke(object obj) {
                this.invoke((AudioFrame)obj);
            }
        }
    }
}
