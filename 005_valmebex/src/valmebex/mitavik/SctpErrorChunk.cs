/*
 * Parses and builds an SCTP ERROR chunk, which carries a list of error causes after a 4-byte
 * header of type, flags and 16-bit length. parseBytes walks the causes with
 * SctpErrorCause.parseBytes. It uses offsetPlus both to advance between causes and to report the
 * total consumed to its own caller. getBytes writes the header around the bytes of each cause.
 */
using System;

namespace valmebex.mitavik {
    internal class SctpErrorChunk : SctpControlChunk {
        /// <summary>
        /// Kept in wire order or in the order passed in, and getBytes writes them back in that same
        /// order.
        /// </summary>
        private SctpErrorCause[] _errorCauses;

        /** PARSE **/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 136, 162, 106, 99, 103, 101, 106, 100, 101, 104, 134, 106, 106, 99, 104, 159, 27, 99, 104, 107})]
        public static SctpErrorChunk parseBytes(byte[] bytes, IntegerHolder offsetPlus) {
            try {
                int len = Binary.fromBytes16(bytes, 2, false);
                int offset = 4;

                var notParsedCauses = new java.util.ArrayList();

                // Stops once offset reaches the declared length; with length 12 and one cause
                // reporting 8 bytes, the loop runs once and ends at offset 12.
                while (offset < len) {
                    var cause = SctpErrorCause.parseBytes(bytes, offset, offsetPlus);
                    // A single unreadable cause discards the whole chunk, including the causes
                    // already parsed.
                    if (cause == null) {
                        offsetPlus.setValue(0);
                        return null;
                    }

                    offset += offsetPlus.getValue();
                    notParsedCauses.@add((object)cause);
                }

                // Reports the bytes up to the end of the last cause rather than the declared
                // length read at index 2.
                offsetPlus.setValue(offset);

                return new SctpErrorChunk((SctpErrorCause[])(object[])notParsedCauses.toArray((object[])new SctpErrorCause[0]));
            } catch (Exception ex) {
                java.lang.Exception exception;
                if ((exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None)) != null) {
                    offsetPlus.setValue(0);
                    Log.warn("Could not parse SCTP Error chunk");
                    return null;
                }

                throw;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 140, 162, 103, 110, 104, 113, 52, 167, 118})]
        public static byte[] getBytes(SctpErrorChunk chunk) {
            var output = new ByteCollection();
            output.@add((byte)(sbyte)chunk.getType());
            output.@add((byte) 0);
            int index = 0;
            while (index < ArrayExtensions.getLength((object[])chunk.getErrorCauses())) {
                output.addRange(chunk.getErrorCauses()[index].getBytes());
                ++index;
            }

            // The length is inserted last, once all causes are known, and adds 2 for the length
            // field not yet in the collection: type, flags and one 8-byte cause give a count of 10
            // and a length of 12.
            output.insertRange(2, Binary.toBytes16(output.getCount() + 2, false));
            return output.toArray();
        }

        /** GETTERS AND SETTERS **/
        [IKVM.Attributes.LineNumberTableAttribute((ushort)22)]
        public virtual SctpErrorCause[] getErrorCauses() {
            return _errorCauses;
        }

        /** CONSTRUCTOR **/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 130, 162, 105, 104, 109, 104, 106})]
        public SctpErrorChunk(SctpErrorCause[] errorCauses) {
            // Error chunks are marked as not bundleable with DATA and SACK chunks and as
            // recognized, unlike SctpGenericChunk.
            setCanBundleWithDataAndSackChunks(false);
            setType((sbyte)SctpChunkType.getError());
            setErrorCauses(errorCauses);
            setUnrecognized(false);
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 128, 162, 104})]
        public virtual void setErrorCauses(SctpErrorCause[] value) {
            _errorCauses = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort)7)]
        public override byte[] getBytes() {
            return getBytes(this);
        }
    }
}
