/*
 * Represents error cause code 1, which carries one stream identifier. parseBytes reads the 16-bit
 * identifier at byte 4, after the 4-byte code and length header, and reports 8 consumed bytes.
 * getBytes writes the code, a length of 8, the identifier, and then padding.
 */
using System;

using valmebex.mitavik;

namespace valmebex.mitavik
{
    internal class SctpInvalidStreamIdentifier : SctpErrorCause
    {
        private int _streamIdentifier;

        public static SctpInvalidStreamIdentifier parseBytes(byte[] bytes, IntegerHolder offsetPlus)
        {
            try
            {
                // The identifier is read before offsetPlus is set, so a failed read never reports
                // 8; the catch path then sets 0.
                int value = Binary.fromBytes16(bytes, 4, false);
                offsetPlus.setValue(8);
                Log.debug(StringExtensions.format("SCTP Error: invalid stream identifier: {0}.", IntegerExtensions.toString(java.lang.Integer.valueOf(value))));
                return new SctpInvalidStreamIdentifier(value);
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

        public static byte[] getBytes(SctpInvalidStreamIdentifier cause)
        {
            ByteCollection byteCollection = new ByteCollection();
            byteCollection.addRange(Binary.toBytes16(cause.getCauseCode(), false));
            // The declared length of 8 includes 2 bytes after the identifier that aren't written
            // here; only 6 bytes precede the addPadding call.
            byteCollection.addRange(Binary.toBytes16(8, false));
            byteCollection.addRange(Binary.toBytes16(cause.getStreamIdentifier(), false));
            SctpChunk.addPadding(byteCollection);
            return byteCollection.toArray();
        }

        public virtual int getStreamIdentifier()
        {
            return this._streamIdentifier;
        }

        public SctpInvalidStreamIdentifier(int streamIdentifier)
        {
            // Code 1 is what getBytes writes as the first 16-bit field.
            base.setCauseCode(1);
            this.setStreamIdentifier(streamIdentifier);
        }

        public virtual void setStreamIdentifier(int value)
        {
            this._streamIdentifier = value;
        }

        public override byte[] getBytes()
        {
            return getBytes(this);
        }
    }
}
