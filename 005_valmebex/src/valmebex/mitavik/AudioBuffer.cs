/*
 * Wraps audio data held in one or more DataBuffers and adds PCM sample operations, audio-format
 * queries, tone and silence factories, and JSON conversion. PCM samples are handled as 16-bit
 * signed values, read and written two bytes at a time. applyGain scales the samples in place and
 * records the cumulative factor in __gain, mute zeroes them, and calculateLevel takes their root
 * mean square. The public constructors align every data buffer's byte order with the format. The
 * parameterless constructor leaves format and buffers to later setters, as the JSON reader uses
 * them. Static overloads taking an AudioConfig only unpack its clock rate and channel count.
 */
using System;
using IKVM.Runtime;
namespace valmebex.mitavik
{
    public partial class AudioBuffer : valmebex.mitavik.MediaBuffer
    {
		/// <summary>
		/// Product of every factor passed to applyGain, starting at 1; setGain overwrites it
		/// directly without touching samples.
		/// </summary>
		internal double __gain;
		/// <summary>
		/// Only read and written through getGeneratedByPlc and setGeneratedByPlc; nothing in this
		/// class sets it on its own.
		/// </summary>
		internal bool _generatedByPlc;

		/// <summary>
		/// Set by mute once the samples are zeroed, or set directly through setIsMuted.
		/// </summary>
		internal bool __isMuted;

        /// <summary>
        /// Scales every 16-bit sample in place, clamps the result to the signed 16-bit range, and
        /// folds the factor into __gain. For example, a sample of 20000 with gain 2.0 becomes 40000
        /// and is clamped to 32767, while -1000 with gain 0.5 becomes -500. A gain of exactly 1.0
        /// skips the loop and leaves __gain unchanged. Throws a RuntimeException for non-PCM
        /// formats, including a null format, because getIsPcm is false then.
        /// </summary>
        public virtual void applyGain(double gain)
        {
            if (!this.getIsPcm())
            {
                java.lang.Exception exception = new java.lang.Exception("Only PCM audio buffers can have their gain adjusted.");
                throw new java.lang.RuntimeException(exception);
            }
            if (gain != 1.0)
            {
                valmebex.mitavik.DataBuffer[] dataBuffer = this.getDataBuffers();
                int len_f = dataBuffer.Length;
                for (int i = 0; i < len_f; i++)
                {
                    valmebex.mitavik.DataBuffer currentBuffer = dataBuffer[i];
                    int j = 0;
                    for (; j < currentBuffer.getLength(); j += 2)
                    {
                        double sample = (double)currentBuffer.read16Signed(j);
                        sample *= gain;
                        if (sample > (double)32767)
                        {
                            sample = (double)32767;
                        }
                        if (sample < (double)-32768)
                        {
                            sample = (double)(-32768);
                        }
                        // ByteCodeHelper.d2i truncates toward zero, so a scaled value of 100.7 is
                        // written as 100 and -100.7 as -100.
                        currentBuffer.write16((int)(short)ByteCodeHelper.d2i(sample), j);
                    }
                }
                // Applying 2.0 and then 0.5 leaves __gain at 1.0, but samples clamped at the first
                // step stay clamped.
                this.__gain *= gain;
            }
        }
        /// <summary>
        /// Leaves format and data buffers to later setters and skips initBuffer; createInstance and
        /// AudioBufferCreator use it.
        /// </summary>
        protected internal AudioBuffer()
            : base()
        {
            this.__gain = (double)1F;
        }
        public virtual bool getIsPcm()
        {
            valmebex.mitavik.MediaFormat format = this.getFormat();
            // A null format counts as not PCM; a non-null format must be an AudioFormat, or the
            // cast throws.
            return (format != null && ((valmebex.mitavik.AudioFormat)format).getIsPcm()) != false;
        }
        /// <summary>
        /// Forces each data buffer's byte order to match the format's, logging a warning first when
        /// they disagree. Requires a non-null AudioFormat, and the public constructors call it only
        /// after the base constructor has stored the buffers and the format.
        /// </summary>
        private void initBuffer()
        {
            valmebex.mitavik.DataBuffer[] dataBuffer = this.getDataBuffers();
            int len_f = dataBuffer.Length;
            for (int i = 0; i < len_f; i++)
            {
                valmebex.mitavik.DataBuffer currentBuffer = dataBuffer[i];
                if (((valmebex.mitavik.AudioFormat)this.getFormat()).getLittleEndian() && !currentBuffer.getLittleEndian())
                {
                    global::valmebex.mitavik.Log.warn(global::valmebex.StringExtensions.format("Format ({0}) requires little endian, but data buffer is big endian. Will switch data buffer to little endian.", new object[] {
                        ((valmebex.mitavik.AudioFormat)this.getFormat()).getFullName()
                    }));
                }
                if (!((valmebex.mitavik.AudioFormat)this.getFormat()).getLittleEndian() && currentBuffer.getLittleEndian())
                {
                    global::valmebex.mitavik.Log.warn(global::valmebex.StringExtensions.format("Format ({0}) requires big endian, but data buffer is little endian. Will switch data buffer to big endian.", new object[] {
                        ((valmebex.mitavik.AudioFormat)this.getFormat()).getFullName()
                    }));
                }
                // Runs even when the byte orders already match, in which case it sets the same
                // value again.
                currentBuffer.setLittleEndian(((valmebex.mitavik.AudioFormat)this.getFormat()).getLittleEndian());
            }
        }
        /// <summary>
        /// Delegates to SoundUtility.calculateDataLength; the byte count it returns sizes the
        /// buffers built by createSilence and createSound.
        /// </summary>
        public static int getMinimumBufferLength(int duration, int clockRate, int channelCount)
        {
            int result;
            result = global::valmebex.mitavik.SoundUtility.calculateDataLength(duration, clockRate, channelCount);
            return result;
        }
        public AudioBuffer(valmebex.mitavik.DataBuffer dataBuffer, valmebex.mitavik.AudioFormat format)
            : base(dataBuffer, (valmebex.mitavik.MediaFormat)format)
        {
            this.__gain = (double)1F;
            this.initBuffer();
        }
        public static global::valmebex.mitavik.AudioBuffer createSilence(int duration, int clockRate, int channelCount)
        {
            global::valmebex.mitavik.AudioBuffer result;
            // Writes no samples into the allocated buffer; it only pairs the buffer with a
            // pcm.Format for the given clock rate and channel count.
            result = new global::valmebex.mitavik.AudioBuffer(global::valmebex.mitavik.DataBuffer.allocate(global::valmebex.mitavik.AudioBuffer.getMinimumBufferLength(duration, clockRate, channelCount), true), new global::valmebex.mitavik.pcm.Format(clockRate, channelCount));
            return result;
        }
        /// <summary>
        /// Generates a sine tone whose phase comes from timestamp, treated as a running sample
        /// index, so passing the next index on each call continues the wave without a jump. Only
        /// the local copy of timestamp advances; the caller's value does not change.
        /// </summary>
        public static valmebex.mitavik.AudioBuffer createSound(long timestamp, int duration, int clockRate, int channelCount, float frequency, int amplitude)
        {
            // Radians advanced per sample: for 440 Hz at a 48000 Hz clock rate, 2π·440/48000 ≈
            // 0.0576.
            double step = (double)2F * global::valmebex.mitavik.MathAssistant.getPi() * frequency / clockRate;
            // Duration is in milliseconds and uses integer division: 20 ms at 48000 Hz gives 960
            // samples, and 1 ms at 8000 Hz gives 8.
            int sampleCount = clockRate * duration / 1000;
            valmebex.mitavik.DataBuffer buffer = valmebex.mitavik.DataBuffer.allocate(valmebex.mitavik.AudioBuffer.getMinimumBufferLength(duration, clockRate, channelCount), true);
            int i = 0;
            for (int sampleIndex = 0; sampleIndex < sampleCount; sampleIndex++)
            {
                // amplitude times the sine lies within ±amplitude; the value is then truncated
                // toward zero and narrowed to short, so amplitudes above 32767 wrap when narrowed.
                short sample = (short)ByteCodeHelper.d2i((double)amplitude * global::valmebex.mitavik.MathAssistant.sin(step * (double)timestamp));
                ++timestamp;
                // Wraps the phase index back to zero instead of letting it overflow.
                bool overflow = timestamp >= long.MaxValue;
                if (overflow)
                {
                    timestamp = 0L;
                }
                // Interleaves the channels: the same sample is written to every channel in turn,
                // so i advances 2·channelCount bytes per sample, for example 4 bytes for stereo.
                for (int channel = 0; channel < channelCount; channel++)
                {
                    buffer.write16((int)sample, i);
                    i += 2;
                }
            }
            valmebex.mitavik.AudioBuffer sound = new valmebex.mitavik.AudioBuffer(buffer, new global::valmebex.mitavik.pcm.Format(clockRate, channelCount));
            return sound;
        }
        public static valmebex.mitavik.AudioBuffer createSound(long timestamp, int duration, int clockRate, int channelCount)
        {
            valmebex.mitavik.AudioBuffer result;
            // Defaults the tone to 440 Hz.
            result = valmebex.mitavik.AudioBuffer.createSound(timestamp, duration, clockRate, channelCount, 440F);
            return result;
        }
        public static valmebex.mitavik.AudioBuffer createSound(long timestamp, int duration, int clockRate, int channelCount, float frequency)
        {
            valmebex.mitavik.AudioBuffer result;
            // Defaults the amplitude to 16384, half the 32768 full-scale magnitude of a signed
            // 16-bit sample.
            result = valmebex.mitavik.AudioBuffer.createSound(timestamp, duration, clockRate, channelCount, (float)frequency, 16384);
            return result;
        }
        public static string toJson(valmebex.mitavik.AudioBuffer audioBuffer)
        {
            string result;
            result = valmebex.mitavik.JsonSerializer.serializeObject(audioBuffer, new valmebex.mitavik.AudioBufferPropertyWriter(audioBuffer));
            return result;
        }
        /// <summary>
        /// Overrides the base factory hook with the parameterless constructor, so the new instance
        /// starts with gain 1 and no byte-order setup.
        /// </summary>
        protected internal override valmebex.mitavik.MediaBuffer createInstance()
        {
            valmebex.mitavik.AudioBuffer result;
            result = new valmebex.mitavik.AudioBuffer();
            return result;
        }
        /// <summary>
        /// Copies the gain and the mute flag onto the instance returned by the base clone.
        /// </summary>
        public virtual valmebex.mitavik.AudioBuffer clone()
        {
            valmebex.mitavik.AudioBuffer copy = (valmebex.mitavik.AudioBuffer)base.clone();
            copy.__gain = (double)this.__gain;
            copy.__isMuted = this.__isMuted;
            return copy;
        }
        public AudioBuffer(valmebex.mitavik.DataBuffer[] dataBuffers, valmebex.mitavik.AudioFormat format)
            : base(dataBuffers, (valmebex.mitavik.MediaFormat)format)
        {
            this.__gain = (double)1F;
            this.initBuffer();
        }
        /// <summary>
        /// Returns the root mean square of all 16-bit samples across every data buffer, each first
        /// passed through SoundUtility.floatFromShort. Throws a RuntimeException for non-PCM
        /// formats, and a null format fails on the getIsPcm call. With no samples at all, the
        /// division is 0/0 and the result is NaN.
        /// </summary>
        public virtual double calculateLevel()
        {
            if (!((valmebex.mitavik.AudioFormat)this.getFormat()).getIsPcm())
            {
                java.lang.Exception exception = new java.lang.Exception("Only PCM audio buffers can have their level calculated.");
                throw new java.lang.RuntimeException(exception);
            }
            double sumOfSquares = (double)0F;
            int sampleCount = 0;
            valmebex.mitavik.DataBuffer[] dataBuffer = this.getDataBuffers();
            int len_f = dataBuffer.Length;
            for (int i = 0; i < len_f; i++)
            {
                valmebex.mitavik.DataBuffer currentBuffer = dataBuffer[i];
                // Counts two bytes per sample without separating channels, so the samples of all
                // channels are averaged together.
                sampleCount += currentBuffer.getLength() / 2;
                int j = 0;
                for (; j < currentBuffer.getLength(); j += 2)
                {
                    short sample = (short)currentBuffer.read16Signed(j);
                    sumOfSquares += global::valmebex.mitavik.MathAssistant.pow((double)global::valmebex.mitavik.SoundUtility.floatFromShort(sample), (double)2F);
                }
            }
            // If floatFromShort gives 0.5 for two samples and 0 for two others, the level is
            // sqrt((0.25+0.25)/4) ≈ 0.354.
            double level = global::valmebex.mitavik.MathAssistant.sqrt(sumOfSquares / (double)sampleCount);
            return level;
        }
        public static global::valmebex.mitavik.AudioBuffer createSilence(int duration, valmebex.mitavik.AudioConfig config)
        {
            global::valmebex.mitavik.AudioBuffer result;
            result = global::valmebex.mitavik.AudioBuffer.createSilence(duration, config.getClockRate(), config.getChannelCount());
            return result;
        }
        public static global::valmebex.mitavik.AudioBuffer createSound(long timestamp, int duration, valmebex.mitavik.AudioConfig config, float frequency, int amplitude)
        {
            global::valmebex.mitavik.AudioBuffer result;
            result = global::valmebex.mitavik.AudioBuffer.createSound(timestamp, duration, config.getClockRate(), config.getChannelCount(), (float)frequency, amplitude);
            return result;
        }
        public static valmebex.mitavik.AudioBuffer createSound(long timestamp, int duration, valmebex.mitavik.AudioConfig config)
        {
            valmebex.mitavik.AudioBuffer result;
            result = valmebex.mitavik.AudioBuffer.createSound(timestamp, duration, config.getClockRate(), config.getChannelCount());
            return result;
        }
        public static valmebex.mitavik.AudioBuffer createSound(long timestamp, int duration, valmebex.mitavik.AudioConfig config, float frequency)
        {
            valmebex.mitavik.AudioBuffer result;
            result = valmebex.mitavik.AudioBuffer.createSound(timestamp, duration, config.getClockRate(), config.getChannelCount(), (float)frequency);
            return result;
        }
        public static valmebex.mitavik.AudioBuffer fromJson(string audioBufferJson)
        {
            valmebex.mitavik.AudioBuffer result;
            result = (valmebex.mitavik.AudioBuffer)valmebex.mitavik.JsonSerializer.deserializeObject(audioBufferJson, new valmebex.mitavik.AudioBufferCreator(), new valmebex.mitavik.AudioBufferPropertyReader());
            return result;
        }
        public static valmebex.mitavik.AudioBuffer[] fromJsonArray(string audioBuffersJson)
        {
            java.util.ArrayList list = valmebex.mitavik.JsonSerializer.deserializeObjectArray(audioBuffersJson, new valmebex.mitavik.AudioBufferJsonParser());
            // A null result from the deserializer is passed on as null, not as an empty array.
            if (list == null)
            {
                return null;
            }
            return (valmebex.mitavik.AudioBuffer[])list.toArray(new valmebex.mitavik.AudioBuffer[0]);
        }
        public virtual double getGain()
        {
            double result;
            result = this.__gain;
            return result;
        }
        public virtual bool getGeneratedByPlc()
        {
            bool result;
            result = this._generatedByPlc;
            return result;
        }
        /// <summary>
        /// Like the other format checks, returns false when the format is null.
        /// </summary>
        public virtual bool getIsDtmf()
        {
            valmebex.mitavik.MediaFormat format = this.getFormat();
            return (format != null && ((valmebex.mitavik.AudioFormat)format).getIsDtmf()) != false;
        }
        public override bool getIsMuted()
        {
            bool result;
            result = this.__isMuted;
            return result;
        }
        public virtual bool getIsOpus()
        {
            valmebex.mitavik.MediaFormat format = this.getFormat();
            return (format != null && ((valmebex.mitavik.AudioFormat)format).getIsOpus()) != false;
        }
        public virtual bool getIsPcma()
        {
            valmebex.mitavik.MediaFormat format = this.getFormat();
            return (format != null && ((valmebex.mitavik.AudioFormat)format).getIsPcma()) != false;
        }
        public virtual bool getIsPcmu()
        {
            valmebex.mitavik.MediaFormat format = this.getFormat();
            return (format != null && ((valmebex.mitavik.AudioFormat)format).getIsPcmu()) != false;
        }
        public static int getMinimumBufferLength(int duration, valmebex.mitavik.AudioConfig config)
        {
            int result;
            result = valmebex.mitavik.AudioBuffer.getMinimumBufferLength(duration, config.getClockRate(), config.getChannelCount());
            return result;
        }
        /// <summary>
        /// Zeroes every byte of every data buffer once and marks the buffer muted; later calls
        /// return true without writing anything. Non-PCM buffers are left unchanged and return
        /// false.
        /// </summary>
        public override bool mute()
        {
            if (!this.__isMuted)
            {
                bool isPcm = ((valmebex.mitavik.AudioFormat)this.getFormat()).getIsPcm();
                if (isPcm)
                {
                    valmebex.mitavik.DataBuffer[] dataBuffers = this.getDataBuffers();
                    int count = dataBuffers.Length;
                    for (int i = 0; i < count; i++)
                    {
                        valmebex.mitavik.DataBuffer dataBuffer = dataBuffers[i];
                        dataBuffer.set((byte)0);
                    }
                }
                else
                {
                    return false;
                }
                this.__isMuted = true;
            }
            return true;
        }
        /// <summary>
        /// Sets the recorded gain without rescaling samples; AudioBufferPropertyReader uses it when
        /// restoring from JSON.
        /// </summary>
        internal virtual void setGain(double value)
        {
            this.__gain = (double)value;
        }
        public virtual void setGeneratedByPlc(bool value)
        {
            int flag = value ? 1 : 0;
            this._generatedByPlc = flag != 0;
        }
        /// <summary>
        /// Sets only the flag; unlike mute, it leaves the sample data as it is.
        /// </summary>
        internal virtual void setIsMuted(bool value)
        {
            int flag = value ? 1 : 0;
            this.__isMuted = flag != 0;
        }
        public virtual string toJson()
        {
            string result;
            result = valmebex.mitavik.AudioBuffer.toJson(this);
            return result;
        }
        public static string toJsonArray(valmebex.mitavik.AudioBuffer[] audioBuffers)
        {
            string result;
            // AudioBufferJsonFormatter converts each element through toJson.
            result = valmebex.mitavik.JsonSerializer.serializeObjectArray(audioBuffers, new valmebex.mitavik.AudioBufferJsonFormatter());
            return result;
        }
    }
}
