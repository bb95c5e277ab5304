/*
 * Keeps an SCTP chunk that has no dedicated parser as raw bytes, so it can be carried and written
 * back unchanged. parseBytes reads the 16-bit chunk length and copies that many bytes into an
 * array enlarged by calculatePaddingBytes. It then reports the padded size through offsetPlus, and
 * getBytes returns the stored array as it is.
 */
using System;

namespace valmebex.mitavik {
    internal class SctpGenericChunk : SctpChunk {
        private byte[] _chunkBytes;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 137, 66, 106, 111, 109, 107, 159, 3, 99, 107, 104})]
        public static SctpGenericChunk parseBytes(byte[] bytes, IntegerHolder offsetPlus) {
            try {
                int length = Binary.fromBytes16(bytes, 2, false);
                // Adding the padding lets the caller skip past it to the next chunk.
                offsetPlus.setValue(length + calculatePaddingBytes(length));
                // The padding bytes are allocated but not copied, so they stay zero and getBytes
                // later emits them as zeros.
                byte[] chunkBytes = new byte[offsetPlus.getValue()];
                BitAssistant.copy(bytes, 0, chunkBytes, 0, length);
                return new SctpGenericChunk(chunkBytes);
            } catch (Exception ex) {
                java.lang.Exception exception;
                if ((exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None)) != null) {
                    Log.warn("Could not parse an unknown SCTP chunk.");
                    offsetPlus.setValue(0);
                    return (SctpGenericChunk)null;
                }

                throw;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort)11)]
        public static byte[] getBytes(SctpGenericChunk chunk) {
            return chunk.getChunkBytes();
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort)15)]
        public virtual byte[] getChunkBytes() {
            return _chunkBytes;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 134, 130, 105, 104, 106, 106})]
        public SctpGenericChunk(byte[] chunkBytes) {
            setChunkBytes(chunkBytes);
            // chunkBytes must hold at least one byte; an empty array throws here, and inside
            // parseBytes that failure becomes null with 0 consumed.
            setType((sbyte)chunkBytes[0]);
            // Marked unrecognized, unlike the control chunks that have their own parsers.
            setUnrecognized(true);
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 132, 98, 104})]
        public virtual void setChunkBytes(byte[] value) {
            _chunkBytes = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort)7)]
        public override byte[] getBytes() {
            return getBytes(this);
        }
    }
}
