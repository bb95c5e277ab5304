using System;
using java.lang;
using java.util;
namespace valmebex
{
    /// <summary>
    /// Randomizer is a utility class to generate cryptographically secure
    /// random numbers of a specified maximum value and contents.
    /// </summary>
    public class Randomizer : java.lang.Object
    {
        /// <summary>
        /// Construct Randomizer object.
        /// </summary>
        public Randomizer()
        {
            // All draws, randomString included, come from this cryptographic generator.
            random = new java.security.SecureRandom();
        }

        /// <summary>
        /// Generate random number.
        /// </summary>
        /// <param name="maxValue">Exclusive upper bound of the range.
        /// Must be greater than 0.</param>
        /// <returns>Random number from within [0, maxValue) range.</returns>
        public virtual int next(int maxValue)
        {
            // A maxValue of zero or less throws instead of returning a value.
            return random.nextInt(maxValue);
        }

        /// <summary>
        /// Generate random number.
        /// </summary>
        /// <param name="minValue">Inclusive lower bound of the range.</param>
        /// <param name="maxValue">Exclusive upper bound of the range.
        /// Must be greater than minValue.</param>
        /// <returns>Random number from within [minValue, maxValue) range.</returns>
        public virtual int next(int minValue, int maxValue)
        {
            // maxValue - minValue must be a positive int. (5, 10) draws next(5) and returns 5 to
            // 9, while a span wider than int.MaxValue wraps negative and throws.
            return minValue + this.next(maxValue - minValue);
        }

        /// <summary>
        /// Covers the whole int range, negatives included.
        /// </summary>
        public virtual int next()
        {
            return random.nextInt();
        }

        /// <summary>
        /// Fill the provided buffer with random values.
        /// </summary>
        /// <param name="buffer">Buffer to be filled up with random values.</param>
        public virtual void nextBytes(byte[] buffer)
        {
            // The buffer receives exactly temporaryBuffer.Length bytes, which is its own length.
            byte[] temporaryBuffer = new byte[buffer.Length];
            this.random.nextBytes(temporaryBuffer);
            for (int i = 0; i < temporaryBuffer.Length; ++i)
                buffer[i] = (byte)temporaryBuffer[i];
        }

        ///<summary>
        ///Returns a non-negative random double below 1.0.
        ///</summary>
        public virtual double nextDouble()
        {
            return random.nextDouble();
        }

        /**
         * Generate random string consisting of latin alphabetic characters and digits.
         * @param size Size of the string to be generated.
         * @return Random string.
         */
        public virtual string randomString(int size)
        {
            // There are 36 characters, each position drawn independently and uniformly. A size of
            // zero or less returns an empty string.
            string charSet = "abcdefghijklmnopqrstuvwxyz0123456789";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < size; i++)
            {
                sb.append(charSet[this.next(charSet.Length)]);
            }

            return sb.toString();
        }

        /// <summary>
        /// The underlying random number generator.
        /// </summary>
        private java.util.Random random;
    }
}
