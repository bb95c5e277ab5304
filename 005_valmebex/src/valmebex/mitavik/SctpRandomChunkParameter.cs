/*
 * Reads and writes the SCTP Random parameter, a type-length-value item whose value is the random
 * byte string. parseBytes takes the length at offset 2, copies the bytes after the 4-byte header
 * and reports the length plus padding through offsetPlus. getBytes rebuilds the type, length, data
 * and padding in that order.
 */
namespace valmebex.mitavik {
    using System;



    /// <summary>
    /// Random parameter carrying randomized data.
    /// </summary>
    internal class SctpRandomChunkParameter : SctpTlvParameter {

        private byte[] _randomNumber;

        public static SctpRandomChunkParameter parseBytes(byte[] bytes, IntegerHolder offsetPlus) {
            try {
                int length = Binary.fromBytes16(bytes, 2, false);
                // A length under 4 gives a negative array size, and the exception is caught below,
                // so the result is null with offsetPlus 0.
                byte[] number = new byte[length - 4];
                BitAssistant.copy(bytes, 4, number, 0, ArrayExtensions.getLength(number));
                int paddingBytes = SctpChunk.calculatePaddingBytes(length);
                // The padding is counted here so the caller moves on to the next parameter, though
                // the length field leaves it out.
                offsetPlus.setValue(length + paddingBytes);
                return new SctpRandomChunkParameter(number);
            } catch (Exception) {
                //ignore
            }

            Log.debug("Could not read RandomChunkParameter.");

            offsetPlus.setValue(0);
            return null;
        }

        public virtual byte[] getRandomNumber() {
            return _randomNumber;
        }
        public virtual void setRandomNumber(byte[] value) {
            _randomNumber = value;
        }

        public SctpRandomChunkParameter(byte[] randomNumber) {
            // The only constructor sets the Random parameter type, so getBytes writes 0x8002 for
            // every instance.
            setType(0x8002);
            setRandomNumber(randomNumber);
        }

        public override byte[] getBytes() {
            return SctpRandomChunkParameter.getBytes(this);
        }

        public static byte[] getBytes(SctpRandomChunkParameter parameter) {
            ByteCollection paramBytes = new ByteCollection();
            paramBytes.addRange(Binary.toBytes16(parameter.getType(), false));

            // The length counts the 4 header bytes but not the padding added below: a 32-byte
            // number gives 36.
            int length = ArrayExtensions.getLength(parameter.getRandomNumber()) + 4;
            paramBytes.addRange(Binary.toBytes16(length, false));

            paramBytes.addRange(parameter.getRandomNumber());
            SctpChunk.addPadding(paramBytes);

            return paramBytes.toArray();
        }
    }
}
