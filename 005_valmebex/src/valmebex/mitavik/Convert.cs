/*
 * Offers two small integer conversions: a char to its numeric code, and a string parsed in a given
 * base.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;

namespace valmebex.mitavik
{
    public class Convert : java.lang.Object
    {
        [LineNumberTable(new byte[] { 159, 139, 65, 67 })]
        public static int toInt32(char c)
        {
            return c;
        }

        [LineNumberTable(3)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Convert()
        {
        }

        /// <summary>
        /// Parses through Integer.valueOf, so "ff" in base 16 gives 255, and text that cannot be
        /// parsed throws NumberFormatException.
        /// </summary>
        [LineNumberTable(7)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int toInt32(string value, int @base)
        {
            return java.lang.Integer.valueOf(value, @base).intValue();
        }
    }
}
