/*
 * Converts between strings and bytes using the ASCII encoding returned by
 * valmebex.Encoding.getAscii(), through static decode, encode and byte-count helpers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using IKVM.Attributes;
using ikvm.@runtime;
namespace valmebex.mitavik
{
    public class Ascii : global::java.lang.Object
    {
        [LineNumberTable(new byte[] { 159, 140, 130, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Ascii()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(22)]
        public static string decode(byte[] input, int index, int length)
        {
            return global::valmebex.Encoding.getAscii().getString(input, index, length);
        }

        [LineNumberTable(32)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string decode(byte[] input)
        {
            // Decodes the whole array, from index 0 through its full length; a null array throws
            // when ArrayExtensions.getLength reads its Length.
            return global::valmebex.mitavik.Ascii.decode(input, 0, global::valmebex.mitavik.ArrayExtensions.getLength(input));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(42)]
        public static byte[] encode(string input)
        {
            return global::valmebex.Encoding.getAscii().getBytes(input);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(53)]
        public static int getByteCount(string input)
        {
            return global::valmebex.Encoding.getAscii().getByteCount(input);
        }
    }
}
