/*
 * Represents error cause code 2, which lists the types of the mandatory parameters that were
 * missing. Its layout is a 4-byte code and length header, a 32-bit count, one 16-bit parameter
 * type per entry, and then padding. parseBytes checks the count against the buffer size before
 * reading any entries. It then reports the consumed length, taken from the header rather than the
 * count, through offsetPlus.
 */
using System;
using System.Text;

using valmebex.mitavik;

namespace valmebex.mitavik
{
    internal class SctpMissingMandatoryParameter : SctpErrorCause
    {
        private int[] _missingParameters;

        public static SctpMissingMandatoryParameter parseBytes(byte[] bytes, IntegerHolder offsetPlus)
        {
            try
            {
                int value = (int)Binary.fromBytes32(bytes, 4, false);
                // Rejects counts that are negative or too large for the bytes after the 8-byte
                // prefix. Example: a 14-byte buffer allows (14 - 8) / 2 = 3 entries, so a count of
                // 4 returns null before any array is allocated.
                if (value < 0 || value > (bytes.Length - 8) / 2)
                {
                    offsetPlus.setValue(0);
                    return null;
                }
                int[] missingParameters = new int[value];
                java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
                for (int i = 0; i < value; i++)
                {
                    // Entry i sits at 8 + 2i; for example, the third entry is bytes 12 and 13.
                    missingParameters[i] = Binary.fromBytes16(bytes, 8 + i * 2, false);
                    StringBuilderExtensions.append(stringBuilder, IntegerExtensions.toString(java.lang.Integer.valueOf(missingParameters[i])));
                    // A separator is added after every entry except the last.
                    if (i < value - 1)
                    {
                        StringBuilderExtensions.append(stringBuilder, ", ");
                    }
                }
                Log.debug(StringExtensions.concat("SCTP Error: missing mandatory parameters ", stringBuilder.toString()));
                // The consumed length comes from the header's length field plus the padding that
                // calculatePaddingBytes computes, not from the count just read.
                int length = Binary.fromBytes16(bytes, 2, false);
                offsetPlus.setValue(length + SctpChunk.calculatePaddingBytes(length));
                return new SctpMissingMandatoryParameter(missingParameters);
            }
            catch (global::System.Exception exception)
            {
                if (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(exception, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null)
                {
                    throw;
                }
            }
            offsetPlus.setValue(0);
            return null;
        }

        public static byte[] getBytes(SctpMissingMandatoryParameter cause)
        {
            ByteCollection byteCollection = new ByteCollection();
            byteCollection.addRange(Binary.toBytes16(cause.getCauseCode(), false));
            int length = ArrayExtensions.getLength(cause.getMissingParameters());
            // The length counts the header, the count field and the entries, but not the padding;
            // 3 entries give 8 + 2 * 3 = 14.
            byteCollection.addRange(Binary.toBytes16(8 + 2 * length, false));
            byteCollection.addRange(Binary.toBytes32((long)length, false));
            for (int i = 0; i < length; i++)
            {
                byteCollection.addRange(Binary.toBytes16(cause.getMissingParameters()[i], false));
            }
            // Padding is appended after the length has been written, so it is not counted in that
            // field.
            SctpChunk.addPadding(byteCollection);
            return byteCollection.toArray();
        }

        public virtual int[] getMissingParameters()
        {
            return this._missingParameters;
        }

        public SctpMissingMandatoryParameter(int[] missingParameters)
        {
            base.setCauseCode(2);
            this.setMissingParameters(missingParameters);
        }

        public virtual void setMissingParameters(int[] value)
        {
            this._missingParameters = value;
        }

        public override byte[] getBytes()
        {
            return getBytes(this);
        }
    }
}
