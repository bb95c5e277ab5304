/*
 * Records audio as a WAVE file on top of the base recorder. The constructor accepts only PCMU,
 * PCMA or PCM input and fixes the header at 44 bytes. doWriteHeader lays out that header with
 * placeholder sizes. doWrite appends the raw payload bytes and counts them in __dataSize.
 * doUpdateHeader writes the real sizes back at byte offsets 4 and 40. The file and its stream come
 * from the base class, and no step writes to the stream while getFile() is null.
 */
using ms = System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace valmebex.mitavik.wave {
    public partial class AudioRecorder : valmebex.mitavik.AudioRecorder {
        /// <summary>
        /// Supplies the channel count and clock rate for the header.
        /// </summary>
        private AudioFormat __inputFormat;

		/// <summary>
		/// Payload bytes written so far. doWrite adds to it and doUpdateHeader reads it.
		/// </summary>
		internal long __dataSize;
		internal long __headerSize;
		/// <summary>
		/// Once the constructor has finished, exactly one of these three codec flags is set.
		/// </summary>
		internal bool __isPcm;
		internal bool __isPcma;
		internal bool __isPcmu;

        [LineNumberTable(new byte[] {159, 126, 162, 104, 105, 117, 158})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual bool doWrite(AudioBuffer buffer, long presentationTimestamp) {
            DataBuffer dataBuffer = buffer.getDataBuffer();
            // Bytes are counted only when a file is open, and the method returns true whether or
            // not anything was written.
            if ((object) base.getFile() != null) {
                this.__dataSize += dataBuffer.getLength();
                // Writes the slice of getData() that starts at getIndex() and is getLength() bytes
                // long.
                base.getFileStream().write(dataBuffer.getData(), dataBuffer.getIndex(), dataBuffer.getLength());
            }
            return true;
        }

        [LineNumberTable(new byte[] {159, 136, 66, 106, 106, 105, 104, 105, 138, 105, 138, 105, 159, 2, 168})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AudioRecorder(string path, AudioFormat inputFormat) : base(path) {
            this.__headerSize = 44L;
            this.__dataSize = 0L;
            this.__inputFormat = inputFormat;
            // Codecs are checked in this order: PCMU, then PCMA, then PCM, and the first match
            // sets its flag. Any other codec throws with its name in the message.
            if (inputFormat.getIsPcmu())
                this.__isPcmu = true;
            else if (inputFormat.getIsPcma())
                this.__isPcma = true;
            else if (inputFormat.getIsPcm())
                this.__isPcm = true;
            else
                throw new java.lang.RuntimeException(new java.lang.Exception(StringExtensions.format("WAVE audio recorder does not support the '{0}' codec.", (object) inputFormat.getName())));
        }

        [LineNumberTable(new byte[] {159, 130, 66, 105, 125, 150})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doUpdateHeader() {
            if ((object) base.getFile() != null) {
                // Example: after 1000 payload bytes this writes 44 - 8 + 1000 = 1036 at offset 4
                // and 1000 at offset 40.
                base.getFileStream().write32To(4, (long) this.__headerSize - 8L + this.__dataSize);
                base.getFileStream().write32To(40, this.__dataSize);
            }
        }

        [LineNumberTable(new byte[] {159, 122, 98, 106, 106, 106, 106, 106, 113, 106, 106, 106, 106, 106, 106, 106, 106, 107, 99, 105, 105, 134, 105, 105, 133, 105, 105, 195, 115, 116, 127, 5, 119, 105, 139, 137, 106, 106, 106, 106, 106, 105, 153})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doWriteHeader() {
            // Fields are written one after another into 44 bytes. Identifiers sit at offsets 0, 8,
            // 12 and 36, and sizes at 4, 16 and 40. The format code is at 20, followed by
            // channels, clock rate, byte rate, block size and bits per sample from offset 22 to
            // 35.
            DataBufferStream dataBufferStream = new DataBufferStream(44, true);
            dataBufferStream.write8((byte) 82);
            dataBufferStream.write8((byte) 73);
            dataBufferStream.write8((byte) 70);
            dataBufferStream.write8((byte) 70);
            // Writes 36, which is 44 - 8, the size with no data yet. doUpdateHeader rewrites this
            // field at offset 4.
            dataBufferStream.write32(this.__headerSize - 8L);
            dataBufferStream.write8((byte) 87);
            dataBufferStream.write8((byte) 65);
            dataBufferStream.write8((byte) 86);
            dataBufferStream.write8((byte) 69);
            dataBufferStream.write8((byte) 102);
            dataBufferStream.write8((byte) 109);
            dataBufferStream.write8((byte) 116);
            dataBufferStream.write8((byte) 32);
            dataBufferStream.write32(16L);
            // bitsPerSample becomes 16 for PCM and 8 for PCMU or PCMA. The constructor ensures
            // that one of these branches runs.
            int bitsPerSample = 0;
            if (this.__isPcm) {
                dataBufferStream.write16(1);
                bitsPerSample = 16;
            }
            else if (this.__isPcmu) {
                dataBufferStream.write16(7);
                bitsPerSample = 8;
            }
            else if (this.__isPcma) {
                dataBufferStream.write16(6);
                bitsPerSample = 8;
            }
            dataBufferStream.write16(this.__inputFormat.getChannelCount());
            dataBufferStream.write32(this.__inputFormat.getClockRate());
            // Example: PCMU at 8000 with 1 channel gives 8000 × 1 × 1 = 8000 bytes per second. PCM
            // at 48000 with 2 channels gives 48000 × 2 × 2 = 192000.
            dataBufferStream.write32(this.__inputFormat.getClockRate() * this.__inputFormat.getChannelCount() * (bitsPerSample / 8));
            // Bytes per sample across all channels: 1 for mono PCMU and 4 for stereo PCM.
            dataBufferStream.write16(this.__inputFormat.getChannelCount() * (bitsPerSample / 8));
            if (this.__isPcm)
                dataBufferStream.write16(bitsPerSample);
            else
                dataBufferStream.write16(bitsPerSample);
            dataBufferStream.write8((byte) 100);
            dataBufferStream.write8((byte) 97);
            dataBufferStream.write8((byte) 116);
            dataBufferStream.write8((byte) 97);
            // The data size starts at 0. doUpdateHeader replaces it with the counted total at
            // offset 40.
            dataBufferStream.write32(0L);
            // The header is built even when there is no file, but it is written only when
            // getFile() is non-null.
            if ((object) base.getFile() == null)
                return;
            base.getFileStream().write(dataBufferStream.getBuffer().toArray());
        }

        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        protected internal override bool doWrite(MediaBuffer mb, long l) => 
            this.doWrite((AudioBuffer) mb, l);
    }
}
