/*
 * Represents error cause code 7, which has no body beyond its 4-byte header. parseBytes consumes
 * exactly those 4 bytes without reading them, and getBytes writes the cause code followed by a
 * length of 4.
 */
using valmebex.mitavik;

namespace valmebex.mitavik
{
    internal class SctpInvalidMandatoryParameter : SctpErrorCause
    {
        public static SctpInvalidMandatoryParameter parseBytes(byte[] bytes, IntegerHolder offsetPlus)
        {
            // The input is never inspected, so this parse cannot fail on short or malformed bytes.
            offsetPlus.setValue(4);
            Log.debug("SCTP Error: invalid mandatory parameter.");
            return new SctpInvalidMandatoryParameter();
        }

        public static byte[] getBytes(SctpInvalidMandatoryParameter cause)
        {
            ByteCollection byteCollection = new ByteCollection();
            byteCollection.addRange(Binary.toBytes16(cause.getCauseCode(), false));
            byteCollection.addRange(Binary.toBytes16(4, false));
            return byteCollection.toArray();
        }

        public SctpInvalidMandatoryParameter()
        {
            base.setCauseCode(7);
        }

        public override byte[] getBytes()
        {
            return getBytes(this);
        }
    }
}
