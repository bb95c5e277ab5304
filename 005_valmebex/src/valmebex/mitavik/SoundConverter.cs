/*
 * Converts PCM audio frames to a fixed output format. For each frame whose format differs from the
 * output, it first changes the channel count, then resamples to the output clock rate and rescales
 * the frame timestamps. Each step writes into a buffer taken from DataBufferPool and frees the
 * previous pooled buffer. The final buffer is added to the frame with a cloned, updated format.
 * The frame is then raised downstream, and any pooled buffer is freed after that. The resampler
 * and the base timestamp are kept between frames.
 */
namespace valmebex.mitavik
{
    using System;
using System.ComponentModel;

    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

    public class SoundConverter : AudioPipe
    {
        /// <summary>
        /// -1 means no frame has been resampled yet; the first resampled frame sets it, and it then
        /// serves as the origin for all later timestamp scaling.
        /// </summary>
        private long __baseResampleTimestamp;

        /// <summary>
        /// Created lazily with the first mismatched pair of input and output rates and then reused;
        /// later frames go through this same instance.
        /// </summary>
        private Resampler __resampler;

        [LineNumberTable(new byte[] { 159, 117, 98, 111, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SoundConverter(AudioConfig outputConfig) : base(new valmebex.mitavik.pcm.Format(outputConfig))
        {
            this.__baseResampleTimestamp = -1L;
        }

        [LineNumberTable(new byte[] { 159, 111, 98, 117, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SoundConverter(AudioConfig inputConfig, AudioConfig outputConfig) : base(new valmebex.mitavik.pcm.Format(inputConfig), new valmebex.mitavik.pcm.Format(outputConfig))
        {
            this.__baseResampleTimestamp = -1L;
        }

        [LineNumberTable(new byte[] { 159, 114, 98, 112, 106 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SoundConverter(IAudioOutput input, AudioConfig outputConfig) : this(input.getConfig(), outputConfig)
        {
            // The input format comes from this input's config.
            this.addInput(input);
        }

        [LineNumberTable(new byte[] { 159, 108, 98, 114, 106 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SoundConverter(IAudioOutput[] inputs, AudioConfig outputConfig) : this(inputs[0].getConfig(), outputConfig)
        {
            this.addInputs(inputs);
        }

        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb)
        {
            // Casts to the audio types and forwards to the typed overload.
            this.doProcessFrame((AudioFrame)mf, (AudioBuffer)mb);
        }

        [LineNumberTable(new byte[] { 159, 135, 66, 104, 109, 99, 114, 99, 115, 115, 115, 115, 106, 127, 3, 110, 100, 136, 100, 99, 104, 105, 131, 106, 105, 144, 127, 0, 113, 105, 159, 20, 107, 141, 112, 127, 2, 107, 159, 3, 100, 136, 100, 99, 104, 105, 131, 100, 174, 104, 100, 136 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void doProcessFrame(AudioFrame frame, AudioBuffer inputBuffer)
        {
            DataBuffer dataBuffer = inputBuffer.getDataBuffer();
            AudioFormat audioFormat = (AudioFormat)inputBuffer.getFormat();
            // Set to 1 once dataBuffer refers to a buffer this method took from the pool; the
            // caller's buffer is never freed here.
            int ownsBuffer = 0;
            if (!audioFormat.isEquivalent(this.getOutputFormat()))
            {
                int converted = 0;
                long inputClockRate = (long)((AudioFormat)inputBuffer.getFormat()).getClockRate();
                long inputChannelCount = (long)((AudioFormat)inputBuffer.getFormat()).getChannelCount();
                int outputClockRate = ((AudioFormat)this.getOutputFormat()).getClockRate();
                int outputChannelCount = ((AudioFormat)this.getOutputFormat()).getChannelCount();
                if ((long)outputChannelCount != inputChannelCount)
                {
                    // Channel conversion runs before resampling, so the resampler gets data
                    // already in the output channel layout. The output length is sized from the
                    // input length and both channel counts.
                    DataBuffer buffer = DataBufferPool.getInstance().take(SoundUtility.calculateOutputLengthForChannelCount(dataBuffer.getLength(), (int)inputChannelCount, outputChannelCount), dataBuffer.getLittleEndian());
                    SoundUtility.convertChannelCount(dataBuffer, (int)inputChannelCount, buffer, outputChannelCount);
                    if (ownsBuffer == 1)
                    {
                        dataBuffer.free();
                    }
                    dataBuffer = buffer;
                    ownsBuffer = 1;
                    // The format is cloned so the input buffer's own format object is left
                    // unchanged.
                    audioFormat = audioFormat.clone();
                    audioFormat.setChannelCount(outputChannelCount);
                    converted = 1;
                }
                if ((long)outputClockRate != inputClockRate)
                {
                    if (this.__resampler == null)
                    {
                        this.__resampler = new Resampler((int)inputClockRate, outputClockRate);
                    }
                    // Sized by the resampler from the current (possibly channel-converted) buffer.
                    DataBuffer buffer2 = DataBufferPool.getInstance().take(this.__resampler.getOutputLength(dataBuffer), dataBuffer.getLittleEndian());
                    if (!this.__resampler.resample(dataBuffer, buffer2))
                    {
                        // On failure the new pool buffer is returned before the exception is
                        // thrown.
                        buffer2.free();
                        java.lang.Exception e = new java.lang.Exception(StringExtensions.format("Could not convert audio buffer clock rate from {0} to {1}.", IntegerExtensions.toString(java.lang.Integer.valueOf((int)inputClockRate)), IntegerExtensions.toString(java.lang.Integer.valueOf(outputClockRate))));
                        java.lang.Throwable.__n350b49d78442d68bfb57f494();

				throw new java.lang.RuntimeException((System.Exception)e);
                    }
                    // The base timestamp is kept as it is, and only the offset from it is scaled
                    // by outputClockRate / inputClockRate, with truncation. Example: base 1000, timestamp
                    // 1960, 48000 to 16000 gives 960 * 16000 / 48000 = 320, so the new timestamp
                    // is 1320.
                    if (this.__baseResampleTimestamp == -1L)
                    {
                        this.__baseResampleTimestamp = frame.getTimestamp();
                    }
                    long offset = frame.getTimestamp() - this.__baseResampleTimestamp;
                    long scaledOffset = offset * ((long)outputClockRate);
                    long resampledOffset = (inputClockRate == -1L) ? -scaledOffset : (scaledOffset / inputClockRate);
                    frame.setTimestamp(this.__baseResampleTimestamp + resampledOffset);
                    if (frame.getRtpTimestamp() != -1L)
                    {
                        // The RTP timestamp is only updated when the frame already had one, and it
                        // wraps to 32 bits; for example, 4294967306 becomes 10.
                        frame.setRtpTimestamp(frame.getTimestamp() % 0x100000000L);
                    }
                    if (ownsBuffer == 1)
                    {
                        dataBuffer.free();
                    }
                    dataBuffer = buffer2;
                    ownsBuffer = 1;
                    audioFormat = audioFormat.clone();
                    audioFormat.setClockRate(outputClockRate);
                    converted = 1;
                }
                if (converted == 1)
                {
                    // The converted buffer is only added if at least one step ran; otherwise the
                    // frame is raised as it came in.
                    frame.addBuffer(new AudioBuffer(dataBuffer, audioFormat));
                }
            }
            this.raiseFrame(frame);
            // Freed only after raiseFrame returns, because the buffer added to the frame still
            // points to this pooled buffer while downstream handlers run.
            if (ownsBuffer == 1)
            {
                dataBuffer.free();
            }
        }

        [LineNumberTable(18)]
        protected internal override void doDestroy()
        {
        }

        [LineNumberTable(91)]
        public override string getLabel()
        {
            return "Sound Converter";
        }
    }
}
