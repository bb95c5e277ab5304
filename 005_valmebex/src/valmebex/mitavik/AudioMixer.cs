/*
 * Mixes 16-bit PCM audio from several upstream sources into one stream of fixed-length frames, on
 * a thread of its own. Incoming frames reach doProcessFrame, which writes each one into a
 * CircularBuffer chosen by the frame's synchronization source, creating that buffer the first time
 * a source appears. The thread started by the main constructor runs loop, which is paced by a
 * stopwatch. Each pass takes a snapshot of the buffers under the shared lock, reads one frame's
 * worth of bytes from each, sums and clamps the samples, and raises the result stamped with the
 * mixer's own random synchronization source. doDestroy clears the active flag, which ends the loop
 * after its current pass.
 */
using System;
using System.ComponentModel;
using java.net;
using java.lang;
using java.util;
using java.io;
using System.Net.Sockets;
using IKVM.Attributes;

namespace valmebex.mitavik
{
    public partial class AudioMixer : AudioPipe
    {
		/// <summary>
		/// Maps each input synchronization source, boxed as a java.lang.Long, to the CircularBuffer
		/// its frames are written into; both loop and doProcessFrame touch it only while holding
		/// __buffersLock.
		/// </summary>
		internal HashMap __buffers;
		internal java.lang.Object __buffersLock;
		internal ManagedThread __thread;
		/// <summary>
		/// Keeps the mixing loop running while true; every write is followed by a memory barrier so
		/// the loop thread sees the change.
		/// </summary>
		internal bool __threadActive;
		internal int _frameDuration;
		internal int _latency;
		/// <summary>
		/// Synchronization source stamped on every mixed frame; the main constructor seeds it from
		/// four random bytes packed into one 32-bit value.
		/// </summary>
		internal long _synchronizationSource;

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 119, 130, 108 })]
        public AudioMixer(IAudioOutput[] inputs, int latency)
            : this(inputs, latency, 0)
        {
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 65, 130, 104 })]
        public virtual void setSynchronizationSource(long value)
        {
            this._synchronizationSource = value;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 68, 98, 104 })]
        private void setFrameDuration(int value)
        {
            this._frameDuration = value;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 67, 98, 104 })]
        private void setLatency(int value)
        {
            this._latency = value;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 113, 98, 108 })]
        public AudioMixer(AudioFormat format, int latency)
            : this(format, latency, 0)
        {
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 110, 66, 108 })]
        public AudioMixer(IAudioOutput input, int latency)
            : this(input, latency, 0)
        {
        }

        /// <summary>
        /// Takes the format from the first input, so an empty array throws before any input is
        /// attached; all inputs are connected once the mixer is built.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 107, 66, 120, 106 })]
        public AudioMixer(IAudioOutput[] inputs, int latency, int frameDuration)
            : this((AudioFormat)inputs[0].getOutputFormat(), latency, frameDuration)
        {
            base.addInputs((GardaRaOutput[])inputs);
        }

        /// <summary>
        /// All other constructors end here; the input and output formats are separate clones of
        /// format.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 133, 66, 117, 108, 108, 111, 104, 103, 111, 105, 150, 101, 133, 101, 136, 104, 104, 111, 247, 72, 110 })]
        public AudioMixer(AudioFormat format, int latency, int frameDuration)
            : base(format.clone(), format.clone())
        {
            __buffers = new HashMap();
            __buffersLock = new java.lang.Object();
            __threadActive = false;
            System.Threading.Thread.MemoryBarrier();

            byte[] ssrcBytes = new byte[4];
            LockedRandomizer.nextBytes(ssrcBytes);
            setSynchronizationSource(Binary.fromBytes32(ssrcBytes, 0, false));

            // Only PCM can be summed sample by sample; the check runs before the thread starts, so
            // a rejected format leaves no thread running.
            if (!format.getIsPcm())
            {
                java.lang.Exception ex = new java.lang.Exception("Cannot mix non-PCM audio.");
                throw new RuntimeException(ex);
            }

            // Zero or negative values fall back to defaults of 20 ms frames and 200 ms latency.
            if (frameDuration <= 0)
            {
                frameDuration = 20;
            }
            if (latency <= 0)
            {
                latency = 200;
            }

            setFrameDuration(frameDuration);
            setLatency(latency);

            // The flag is set before the thread starts, so the loop's first check of its condition
            // already sees true.
            __threadActive = true;
            System.Threading.Thread.MemoryBarrier();

            __thread = new ManagedThread(new LoopDelegate(this));
            __thread.start();
        }

        private void loop(ManagedThread thread)
        {
            // Bytes in one frame of 16-bit samples; e.g. 48000 Hz, 2 channels and 20 ms give
            // 48000*2*2*20/1000 = 3840.
            var bytesPerFrame = base.getConfig().getClockRate() * base.getConfig().getChannelCount() * 2 * getFrameDuration() / 1000;
            var buffers = new ArrayList();
            var stopwatch = new ManagedStopwatch();
            stopwatch.start();
            double currentTime = 0;
            while (__threadActive)
            {
                thread.loopBegin();

                long uptime = stopwatch.getElapsedMilliseconds();

                // Catches up to wall-clock time by emitting one frame per frame duration elapsed,
                // so a late wakeup yields a burst; e.g. uptime 65 with currentTime 0 emits frames
                // for 0, 20, 40 and 60, leaving currentTime at 80.
                while (currentTime < uptime)
                {
                    // aggregate
                    buffers.clear();
                    // Buffer references are copied under the lock and read afterwards, so the lock
                    // is held only while copying; a source added meanwhile joins on the next
                    // frame.
                    lock (__buffersLock)
                    {
                        Iterator values = HashMapExtensions.getValues(__buffers).iterator();
                        while (values.hasNext())
                        {
                            CircularBuffer buffer = (CircularBuffer)values.next();
                            buffers.@add(buffer);
                        }
                    }

                    // read data from each buffer
                    DataBuffer mixedDataBuffer = DataBufferPool.getInstance().take(bytesPerFrame, ((AudioFormat)base.getOutputFormat()).getLittleEndian());
                    var dataBuffers = new ArrayList();
                    Iterator bufferIterator = buffers.iterator();
                    while (bufferIterator.hasNext())
                    {
                        CircularBuffer buffer = (CircularBuffer)bufferIterator.next();
                        // Each source gives up to one frame's length; a null result leaves that
                        // source out of this frame's mix.
                        DataBuffer dataBuffer = buffer.read(mixedDataBuffer.getLength());
                        if ((object)dataBuffer != null)
                        {
                            dataBuffers.@add(dataBuffer);
                        }
                    }

                    // mix
                    mixedDataBuffer.set((byte)0);
                    // The output buffer was zeroed just before, so a frame with no contributing
                    // source goes out as silence.
                    if (ArrayListExtensions.getCount(dataBuffers) > 0)
                    {
                        // Steps two bytes per 16-bit sample and sums into an int so the total
                        // cannot wrap, then clamps it to the short range; e.g. 30000 + 10000 =
                        // 40000 becomes 32767.
                        for (int i = 0; i < bytesPerFrame; i += 2)
                        {
                            int mixedSample = 0;
                            for (int j = 0; j < ArrayListExtensions.getCount(dataBuffers); j++)
                            {
                                mixedSample += (short)((DataBuffer)ArrayListExtensions.getItem(dataBuffers).@get(j)).read16(i);
                            }
                            mixedDataBuffer.write16(System.Math.Max(-32768, System.Math.Min(32767, mixedSample)), i);
                        }
                    }

                    // produce new frame
                    AudioFrame frame = new AudioFrame(getFrameDuration(), new AudioBuffer(mixedDataBuffer, (AudioFormat)base.getOutputFormat()));
                    // Mixed frames carry the mixer's own source, not any input's.
                    frame.setSynchronizationSource(getSynchronizationSource());
                    // AudioPipe.raiseFrame applies the volume before passing the frame on; the
                    // pooled buffer is freed only after this call returns.
                    this.raiseFrame(frame);

                    // free
                    mixedDataBuffer.free();

                    // increment
                    currentTime += getFrameDuration();
                }

                // sleep
                int difference = (int)uptime;
                var mod = getFrameDuration();
                // Sleep length is uptime modulo the frame duration, or a whole frame when that is
                // zero; e.g. with 20 ms frames, uptime 65 sleeps 65 % 20 = 5 ms and uptime 60
                // sleeps 20 ms.
                int diff = (mod == -1) ? 0 : difference % mod;
                var sleepMilliseconds = (diff != 0) ? diff : getFrameDuration();
                ManagedThread.sleep(sleepMilliseconds);

                thread.loopEnd();
            }
            stopwatch.stop();
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 102, 130, 107 })]
        public AudioMixer(AudioConfig config)
            : this(config, 0)
        {
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 124, 98, 107 })]
        public AudioMixer(AudioFormat format)
            : this(format, 0)
        {
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 122, 162, 107 })]
        public AudioMixer(IAudioOutput input)
            : this(input, 0)
        {
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 136, 66, 107 })]
        public AudioMixer(IAudioOutput[] inputs)
            : this(inputs, 0)
        {
        }

        /// <summary>
        /// Uses the single input's output format, then connects that input.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 99, 130, 118, 106 })]
        public AudioMixer(IAudioOutput input, int latency, int frameDuration)
            : this((AudioFormat)input.getOutputFormat(), latency, frameDuration)
        {
            base.addInput((GardaRaOutput)input);
        }

        /// <summary>
        /// Builds a PCM format from the config before delegating to the main constructor.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 116, 130, 113 })]
        public AudioMixer(AudioConfig config, int latency, int frameDuration)
            : this((AudioFormat)new pcm.Format(config), latency, frameDuration)
        {
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 104, 66, 108 })]
        public AudioMixer(AudioConfig config, int latency)
            : this(config, latency, 0)
        {
        }

        /// <summary>
        /// Only clears the run flag; the thread stops at its next loop check, which may come after
        /// a sleep plus any catch-up frames.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 96, 66, 111 })]
        protected internal override void doDestroy()
        {
            __threadActive = false;
            System.Threading.Thread.MemoryBarrier();
        }

        /// <summary>
        /// Byte capacity of each source buffer, twice the latency in 16-bit samples; e.g. 48000 Hz,
        /// 2 channels and 200 ms give 48000*2*2*200*2/1000 = 76800.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(209)]
        private int getCircularBufferLength() => 
            base.getConfig().getClockRate() * base.getConfig().getChannelCount() * 2 * getLatency() * 2 / 1000;

        [IKVM.Attributes.LineNumberTableAttribute(237)]
        public virtual int getLatency() => 
            this._latency;

        [IKVM.Attributes.LineNumberTableAttribute(219)]
        public virtual int getFrameDuration() => 
            this._frameDuration;

        [IKVM.Attributes.LineNumberTableAttribute(228)]
        public override string getLabel() => 
            "Audio Mixer";

        /// <summary>
        /// Runs for each incoming frame. The lookup and any creation of the source's buffer happen
        /// under the lock, so two frames from a new source share one buffer; the write runs after
        /// the lock is released.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 94, 162, 99, 110, 104, 121, 109, 100, 127, 36, 158, 112, 109 })]
        protected internal virtual void doProcessFrame(AudioFrame frame, AudioBuffer inputBuffer)
        {
            CircularBuffer buffer = null;
            lock (__buffersLock)
            {
                Holder holder = new Holder(null);
                bool found = HashMapExtensions.tryGetValue(__buffers, java.lang.Long.valueOf(frame.getSynchronizationSource()), holder);
                buffer = (CircularBuffer)holder.getValue();
                if (!found)
                {
                    // The second argument is one latency's worth of bytes, half the capacity; e.g.
                    // 38400 for 48000 Hz, 2 channels and 200 ms.
                    buffer = new CircularBuffer(getCircularBufferLength(), getLatency() * base.getConfig().getClockRate() * base.getConfig().getChannelCount() * 2 / 1000, ((AudioFormat)base.getOutputFormat()).getLittleEndian());
                    HashMapExtensions.@set(HashMapExtensions.getItem(__buffers), java.lang.Long.valueOf(frame.getSynchronizationSource()), buffer);
                }
            }
            buffer.write(inputBuffer.getDataBuffer());
        }

        [IKVM.Attributes.LineNumberTableAttribute(246)]
        public virtual long getSynchronizationSource() => 
            this._synchronizationSource;

        /// <summary>
        /// Casts the generic frame and buffer to their audio types and forwards to the typed
        /// overload.
        /// </summary>
        [Modifiers(Modifiers.Protected | Modifiers.Synthetic | Modifiers.Volatile | Modifiers.Bridge)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb) => 
            this.doProcessFrame((AudioFrame)mf, (AudioBuffer)mb);

        /// <summary>
        /// Adapter that lets ManagedThread run the mixer's loop: invoke passes in the running
        /// thread, and getId supplies a fixed identifier.
        /// </summary>
        internal class LoopDelegate : java.lang.Object, IActionDelegate1, IAction1
        {
            private readonly AudioMixer mixer;

            [LineNumberTable(55)]
            internal LoopDelegate(AudioMixer mixer)
            {
                this.mixer = mixer;
            }

            [LineNumberTable(new byte[] { 159, 127, 66, 111 })]
            public virtual void invoke(ManagedThread thread)
            {
                mixer.loop(thread);
            }

            [LineNumberTable(57)]
            public virtual string getId()
            {
                return "fm.mitavik.AudioMixer.loop";
            }

            [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
            [LineNumberTable(55)]
            public virtual void invoke(object obj)
            {
                invoke((ManagedThread)obj);
            }
        }
    }
}
