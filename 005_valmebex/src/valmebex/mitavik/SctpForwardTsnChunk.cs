/*
 * Parses and builds an SCTP FORWARD TSN chunk: a 4-byte header, a 32-bit new cumulative TSN, then
 * zero or more 4-byte pairs of 16-bit stream identifier and stream sequence. parseBytes derives
 * the pair count from the chunk length and reports consumed bytes through offsetPlus. getBytes
 * lays the same fields into a buffer from DataBufferPool and can refuse chunks larger than a
 * caller-given limit. The pairs stay null when there are none, and getBytes treats null as an
 * empty list.
 */
using System;

namespace valmebex.mitavik {
    internal class SctpForwardTsnChunk : SctpControlChunk {
        private long _newCumulativeTsnAck;
        /// <summary>
        /// Each inner array holds the stream identifier at [0] and the stream sequence at [1]; null
        /// means no pairs.
        /// </summary>
        private int[][] _streamStreamSequencePairs;

        /** PARSE **/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 130, 98, 106, 106, 99, 103, 105, 104, 105, 100, 100, 105, 107, 101, 107, 101, 246, 59, 233, 71, 138, 104, 159, 4, 99, 104})]
        public static SctpForwardTsnChunk parseBytes(byte[] bytes, IntegerHolder offsetPlus) {
            try {
                int chunkLength = Binary.fromBytes16(bytes, 2, false);
                long tsn = Binary.fromBytes32(bytes, 4, false);
                int offset = 8;
                // Integer division drops trailing bytes that do not form a whole pair: a length of
                // 18 gives (18 - 8) / 4 = 2 pairs, and the last 2 bytes are not read. A length
                // below 12 gives 0 or a negative count and no pairs.
                int pairCount = (chunkLength - offset) / 4;

                var forwardTsnChunk = new SctpForwardTsnChunk(tsn);

                // With no pairs the setter is never called, so the chunk keeps the null pairs set
                // by the one-argument constructor.
                if (pairCount > 0) {
                    int[][] pairs = new int[pairCount][];

                    int streamId = -1;
                    int streamSequence = -1;
                    for (int index = 0; index < pairCount; ++index) {
                        streamId = Binary.fromBytes16(bytes, offset, false);
                        offset += 2;
                        streamSequence = Binary.fromBytes16(bytes, offset, false);
                        offset += 2;
                        pairs[index] = new[] {
                            streamId,
                            streamSequence
                        };
                    }

                    forwardTsnChunk.setStreamStreamSequencePairs(pairs);
                }

                // offset is 8 plus 4 per pair, counting only the bytes actually decoded, which can
                // be fewer than the declared chunk length.
                offsetPlus.setValue(offset);

                return forwardTsnChunk;
            } catch (Exception ex) {
                java.lang.Exception exception;
                if ((exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None)) != null) {
                    offsetPlus.setValue(0);
                    return (SctpForwardTsnChunk)null;
                }

                throw;
            }
        }

        /** GETTERS AND SETTERS **/
        [IKVM.Attributes.LineNumberTableAttribute((ushort)44)]
        public virtual int[][] getStreamStreamSequencePairs() {
            return _streamStreamSequencePairs;
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort)40)]
        public virtual long getNewCumulativeTsnAck() {
            return _newCumulativeTsnAck;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 140, 98, 104, 110, 103, 109, 150, 109, 112, 106, 106, 111, 100, 121, 110, 112, 231, 61, 233, 69, 105, 104})]
        public static byte[] getBytes(SctpForwardTsnChunk chunk, int sizeLimit) {
            int[][] pairs = chunk.getStreamStreamSequencePairs();
            var pairCount = pairs != null ? ArrayExtensions.getLength((object[])pairs) : 0;
            var chunkLength = 8 + pairCount * 4;
            // _unset (-1) turns the limit off; any other value is a hard maximum, and exceeding it
            // throws a RuntimeException rather than dropping pairs: 3 pairs need 20 bytes, so a
            // limit of 16 throws.
            if (sizeLimit != SctpForwardTsnChunk._unset && chunkLength > sizeLimit) {
                java.lang.Exception exception = new java.lang.Exception("SCTP chunk limit is set too low and prevents SCTP Forward TSN chunk dispatching.");
                throw new java.lang.RuntimeException((Exception)exception);
            } else {
                // The buffer is sized to the exact chunk length, with header fields at fixed
                // offsets 0, 1, 2 and 4 and pairs starting at 8.
                var dataBuffer = DataBufferPool.getInstance().take(chunkLength);
                dataBuffer.write8((int)(sbyte)chunk.getType(), 0);
                dataBuffer.write8(0, 1);
                dataBuffer.write16(chunkLength, 2);
                dataBuffer.write32(chunk.getNewCumulativeTsnAck(), 4);
                int offset = 8;
                int[][] pairsOrEmpty = pairs != null ? pairs : new int[0][];
                foreach (int[] pair in pairsOrEmpty) {
                    dataBuffer.write16(pair[0], offset);
                    dataBuffer.write16(pair[1], offset + 2);
                    offset += 4;
                }

                // The array is read out before free is called on the pooled buffer.
                var bytes = dataBuffer.toArray();
                dataBuffer.free();
                return bytes;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 122, 98, 112})]
        public SctpForwardTsnChunk(long newCumulativeTsnAck) : this(newCumulativeTsnAck, (int[][])null) {
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 118, 130, 104})]
        public virtual void setStreamStreamSequencePairs(int[][] value) {
            _streamStreamSequencePairs = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 121, 98, 105, 109, 104, 104, 104, 106})]
        public SctpForwardTsnChunk(long newCumulativeTsnAck, int[][] streamStreamSequencePairs) {
            setType((sbyte)SctpChunkType.getForwardCumulativeTSN());
            setNewCumulativeTsnAck(newCumulativeTsnAck);
            setStreamStreamSequencePairs(streamStreamSequencePairs);
            // Unlike SctpErrorChunk, this chunk is marked as able to share a packet with DATA and
            // SACK chunks.
            setCanBundleWithDataAndSackChunks(true);
            setUnrecognized(false);
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 119, 130, 104})]
        public virtual void setNewCumulativeTsnAck(long value) {
            _newCumulativeTsnAck = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort)32)]
        public virtual byte[] getBytes(int sizeLimit) {
            return getBytes(this, sizeLimit);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort)36)]
        public override byte[] getBytes() {
            // Passing _unset means this overload never raises the size-limit exception.
            return getBytes(this, SctpForwardTsnChunk._unset);
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 123, 98, 103})]
        static SctpForwardTsnChunk() {
            _unset = -1;
        }

        public static int _unset;
    }
}
