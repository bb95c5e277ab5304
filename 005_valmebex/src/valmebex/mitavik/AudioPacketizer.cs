/*
 * Serves as the base for packetizing stages, marking their formats and counting the frames that
 * pass through. The constructor clones the input format as unpacketized and the output format as
 * packetized, choosing the output's byte order. processFrame counts each frame before the
 * AudioPipe handling, and doProcessStatsFromOutput reports that count in the stats.
 */
using System.ComponentModel;
using java.net;
using java.lang;
using java.util;
using java.io;
using System.Net.Sockets;
using IKVM.Attributes;

namespace valmebex.mitavik
{
    /// <summary>
    /// Provides a convenient starting point for developing audio packetizers.
    /// </summary>
    public abstract partial class AudioPacketizer : AudioPipe
    {
		internal AtomicLong __framesSent;

        /// <summary>
        /// Output is little-endian only when it differs from the input format and is little-endian
        /// itself; e.g. the single-format constructor passes the same format twice, so its output
        /// has little-endian cleared. Null formats pass through as null.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            159, 
            132, 
            66, 
            127, 
            31, 
            108
        })]
        public AudioPacketizer(AudioFormat inputFormat, AudioFormat outputFormat) : base((inputFormat != null) ? cloneFormat(inputFormat, false, inputFormat.getLittleEndian()) : inputFormat, (outputFormat != null) ? cloneFormat(outputFormat, true, ((Global.equals(inputFormat, outputFormat) || !outputFormat.getLittleEndian()) ? 0U : 1U) != 0U) : null)
        {
            this.__framesSent = new AtomicLong();
        }

        [LineNumberTable(new byte[]
        {
            159, 
            138, 
            130, 
            107
        })]
        public AudioPacketizer(AudioFormat format) : this(format, format)
        {
        }

        [LineNumberTable(new byte[]
        {
            159, 
            131, 
            97, 
            69, 
            104, 
            104, 
            104
        })]
        private static AudioFormat cloneFormat(AudioFormat format, bool isPacketized, bool littleEndian)
        {
            int flag = isPacketized ? 1 : 0;
            int flag2 = littleEndian ? 1 : 0;
            AudioFormat audioFormat = format.clone();
            audioFormat.setIsPacketized(flag != 0);
            audioFormat.setLittleEndian(flag2 != 0);
            return audioFormat;
        }

        [LineNumberTable(77)]
        public virtual long getFramesSent()
        {
            return this.__framesSent.getValue();
        }

        [LineNumberTable(new byte[]
        {
            159, 
            120, 
            66, 
            109
        })]
        public override bool processFrame(AudioFrame frame)
        {
            // Incremented before base processing, so frames that the base rejects are still
            // counted.
            this.__framesSent.increment();
            return base.processFrame(frame);
        }

        [LineNumberTable(new byte[]
        {
            159, 
            135, 
            66, 
            116, 
            106
        })]
        public AudioPacketizer(IAudioOutput input) : this((AudioFormat)input.getOutputFormat())
        {
            // The format comes from the upstream output, which is then connected as the input.
            base.addInput((GardaRaOutput)input);
        }

        [LineNumberTable(new byte[]
        {
            159, 
            128, 
            130, 
            104, 
            111
        })]
        protected internal override void doProcessStatsFromOutput(MediaTrackStats stats)
        {
            base.doProcessStatsFromOutput(stats);
            stats.setFramesSent(this.getFramesSent());
        }

        /// <summary>
        /// Turns the diagnostic timer off for every packetizer unless a subclass overrides this.
        /// </summary>
        [LineNumberTable(68)]
        protected internal override bool getAllowDiagnosticTimer()
        {
            return false;
        }

        [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
        [LineNumberTable(8)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool processFrame(MediaFrame mf)
        {
            return this.processFrame((AudioFrame)mf);
        }
    }
}
