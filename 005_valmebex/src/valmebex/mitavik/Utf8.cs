using java.lang;

namespace valmebex.mitavik
{
    /// <summary>
    /// Provides a set of methods for UTF-8 conversions.
    /// </summary>
    public class Utf8
    {
        /// <summary>
        /// Encodes the input string using UTF-8.
        /// </summary>
        /// <param name="input">The input string.</param>
        /// <returns>A byte array representing the encoded string.</returns>
        public static byte[] encode(string input)
        {
            // The array length follows the UTF-8 byte count, not the character count of the
            // string.
            return Encoding.getUTF8().getBytes(input);
        }

        /// <summary>
        /// Decodes the input bytes using UTF-8.
        /// </summary>
        /// <param name="input">The input bytes.</param>
        /// <param name="index">The start index.</param>
        /// <param name="length">The length.</param>
        /// <returns>The resulting string.</returns>
        public static string decode(byte[] input, int index, int length)
        {
            return Encoding.getUTF8().getString(input, index, length);
        }

        /// <summary>
        /// Decodes the input bytes using UTF-8.
        /// </summary>
        /// <param name="input">The input bytes.</param>
        /// <returns>The resulting string.</returns>
        public static string decode(byte[] input)
        {
            // Decodes the whole array, from index 0 for its full length.
            return decode(input, 0, input.Length);
        }

        /// <summary>
        /// Decodes the input using UTF-8.
        /// </summary>
        /// <param name="buffer">The input buffer.</param>
        /// <returns>The resulting string.</returns>
        public static string decode(valmebex.mitavik.DataBuffer buffer)
        {
            // Only the buffer's window, from getIndex for getLength bytes, is decoded. A buffer
            // that slices a larger array yields just its own text.
            return decode(buffer.getData(), buffer.getIndex(), buffer.getLength());
        }

        /// <summary>
        /// Gets the number of bytes of UTF-8 encoded input.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>The count of bytes.</returns>
        public static int getByteCount(string input)
        {
            // Counts encoded bytes, which differ from the string length for non-ASCII text. For
            // example, "é" is one character but two UTF-8 bytes.
            return Encoding.getUTF8().getByteCount(input);
        }
    }
}
