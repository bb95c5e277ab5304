namespace valmebex
{
    /// <summary>
    /// Reads and writes unsigned integers of 16 to 64 bits in big-endian (network) or
    /// little-endian byte order. Written from its callers (BitAssistant, FileStream,
    /// LittleEndianBuffer, NetworkBuffer).
    /// </summary>
    public class Binary : java.lang.Object
    {
        private static long fromBytes(byte[] input, int inputIndex, bool littleEndian, int count)
        {
            long value = 0;
            for (int i = 0; i < count; i++)
            {
                int b = input[inputIndex + (littleEndian ? count - 1 - i : i)] & 0xFF;
                value = (value << 8) | (long)b;
            }
            return value;
        }

        private static byte[] toBytes(long value, bool littleEndian, int count)
        {
            byte[] output = new byte[count];
            for (int i = 0; i < count; i++)
            {
                byte b = (byte)(value >> (8 * (count - 1 - i)));
                output[littleEndian ? count - 1 - i : i] = b;
            }
            return output;
        }

        public static int fromBytes16(byte[] input, int inputIndex, bool littleEndian) => (int)fromBytes(input, inputIndex, littleEndian, 2);

        public static int fromBytes24(byte[] input, int inputIndex, bool littleEndian) => (int)fromBytes(input, inputIndex, littleEndian, 3);

        public static long fromBytes32(byte[] input, int inputIndex, bool littleEndian) => fromBytes(input, inputIndex, littleEndian, 4);

        public static long fromBytes40(byte[] input, int inputIndex, bool littleEndian) => fromBytes(input, inputIndex, littleEndian, 5);

        public static long fromBytes48(byte[] input, int inputIndex, bool littleEndian) => fromBytes(input, inputIndex, littleEndian, 6);

        public static long fromBytes56(byte[] input, int inputIndex, bool littleEndian) => fromBytes(input, inputIndex, littleEndian, 7);

        public static long fromBytes64(byte[] input, int inputIndex, bool littleEndian) => fromBytes(input, inputIndex, littleEndian, 8);

        public static byte[] toBytes16(int value, bool littleEndian) => toBytes(value, littleEndian, 2);

        public static byte[] toBytes24(int value, bool littleEndian) => toBytes(value, littleEndian, 3);

        public static byte[] toBytes32(long value, bool littleEndian) => toBytes(value, littleEndian, 4);

        public static byte[] toBytes40(long value, bool littleEndian) => toBytes(value, littleEndian, 5);

        public static byte[] toBytes48(long value, bool littleEndian) => toBytes(value, littleEndian, 6);

        public static byte[] toBytes56(long value, bool littleEndian) => toBytes(value, littleEndian, 7);

        public static byte[] toBytes64(long value, bool littleEndian) => toBytes(value, littleEndian, 8);
    }
}
