using System;
using System.Linq;
using java.util;
namespace valmebex
{
    /// <summary>
    /// RandomExtensions provides extensions to Random.
    /// </summary>
    public class RandomExtensions : java.lang.Object
    {
        /// <summary>
        /// Fill the buffer with random bytes.
        /// </summary>
        /// <param name="random">The random number generator to draw the values from</param>
        /// <param name="buffer">The buffer to receive the random values</param>
        public static void nextBytes(java.util.Random random, byte[] buffer)
        {
            // All bytes are drawn into a separate array before the caller's buffer is touched. The
            // buffer's length sets how many are drawn, and an empty buffer draws none.
            byte[] temporaryBuffer = new byte[buffer.Length];
            random.nextBytes(temporaryBuffer);
            for (int i = 0; i < buffer.Length; ++i)
                buffer[i] = (byte)temporaryBuffer[i];
        }
    }
}
