/*
 * Holds one gap ack block as absolute start and end TSNs, while its wire form holds two 16-bit
 * offsets from a cumulative TSN. getBytes turns the absolute values into offsets with
 * SctpDataChunk.subtractTSN, and parseBytes turns offsets back with SctpDataChunk.addTSN. Both
 * sides must therefore use the same cumulative TSN for a value to survive a round trip.
 */
using System;

namespace valmebex.mitavik {
    internal class SctpGapAckBlock : java.lang.Object {
        /// <summary>
        /// Stored as long, so the full unsigned 32-bit TSN range fits without going negative.
        /// </summary>
        private long _absoluteGapAckBlockEnd;
        private long _absoluteGapAckBlockStart;

        /** PARSE AND GET BYTES STATIC METHODS **/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 137, 66, 103, 110, 110, 111, 111})]
        public static byte[] getBytes(SctpGapAckBlock chunk, long cumulativeTsn) {
            ByteCollection output = new ByteCollection();
            // If subtractTSN gives the plain difference, a cumulative TSN of 1000 with a block
            // from 1002 to 1005 writes offsets 2 and 5.
            long startOffset = SctpDataChunk.subtractTSN(chunk.getAbsoluteGapAckBlockStart(), cumulativeTsn);
            long endOffset = SctpDataChunk.subtractTSN(chunk.getAbsoluteGapAckBlockEnd(), cumulativeTsn);
            // The offsets are cast to int and written as 16 bits, so the caller must pass a
            // cumulative TSN close enough to the block for both offsets to fit.
            output.addRange(Binary.toBytes16((int)startOffset, false));
            output.addRange(Binary.toBytes16((int)endOffset, false));
            return output.toArray();
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort)12)]
        public virtual long getAbsoluteGapAckBlockStart() {
            return _absoluteGapAckBlockStart;
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort)8)]
        public virtual long getAbsoluteGapAckBlockEnd() {
            return _absoluteGapAckBlockEnd;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 131, 66, 105, 104, 106 })]
        public SctpGapAckBlock(long start, long end) {
            setAbsoluteGapAckBlockStart(start);
            setAbsoluteGapAckBlockEnd(end);
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 129, 130, 104 })]
        public virtual void setAbsoluteGapAckBlockStart(long value) {
            _absoluteGapAckBlockStart = value;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 130, 130, 104 })]
        public virtual void setAbsoluteGapAckBlockEnd(long value) {
            _absoluteGapAckBlockEnd = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort)16)]
        public virtual byte[] getBytes(long cumulativeTsn) {
            return getBytes(this, cumulativeTsn);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 135, 130, 111, 112, 113, 113, 104, 159, 6, 99, 104})]
        public static SctpGapAckBlock parseBytes(byte[] value, int startIndex, long cumulativeTsn, IntegerHolder offsetPlus) {
            byte[] bytes;
            long ackBlockStart, ackBlockEnd;
            try {
                // As in SctpErrorCause.parseBytes, the tail from startIndex is copied, so the two
                // offsets are read at slice positions 0 and 2.
                bytes = new byte[ArrayExtensions.getLength(value) - startIndex];
                BitAssistant.copy(value, startIndex, bytes, 0, ArrayExtensions.getLength(bytes));
                ackBlockStart = SctpDataChunk.addTSN((long)Binary.fromBytes16(bytes, 0, false), cumulativeTsn);
                ackBlockEnd = SctpDataChunk.addTSN((long)Binary.fromBytes16(bytes, 2, false), cumulativeTsn);
                // A block always counts as 4 bytes whatever the input length, so the caller
                // advances by 4 for each block.
                offsetPlus.setValue(4);
                return new SctpGapAckBlock(ackBlockStart, ackBlockEnd);
            } catch (Exception ex) {
                java.lang.Exception exception;
                if ((exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None)) != null)
                {
                    offsetPlus.setValue(0);
                    return (SctpGapAckBlock)null;
                }

                throw;
            }
        }
    }
}
