/*
 * Generates random strings from a set of characters.
 */
using System;
using System.Linq;

namespace valrerel.common.windows
{
    /// <summary>
    /// Some string functions
    /// </summary>
    public class StringToolsDotNet
    {

        /// <summary>
        /// random string
        /// </summary>
        public static string GetRandomString(int length, string chars= "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789")
        {
            var random = new Random();
            // Each of the length positions takes one character picked uniformly from chars; length
            // 4 might give "Q7ZA", and length 0 gives an empty string.
            return new string(Enumerable.Repeat(chars, length)
                .Select(s => s[random.Next(s.Length)]).ToArray());
        }
    }
}
