/*
 * Fills a caller's byte array with random bytes from a java.util.Random: it generates the bytes
 * into a temporary array of the same length and then copies them across one by one.
 */
namespace valmebex.mitavik
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using IKVM.Attributes;
    using Ros = IKVM.Runtime.ByteCodeHelper;
    using valmebex;

    public class RandomExtensions : java.lang.Object
    {
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [LineNumberTable(new byte[] { 159, 140, 98, 105, 104, 136, 7, 199 })]
        public static void nextBytes([In] java.util.Random random, [In] byte[] buffer)
        {
            // The copy loop writes every index of buffer, so whatever the buffer held before is
            // overwritten; an empty buffer leaves nothing to copy.
            byte[] tmpBuffer = new byte[buffer.Length];
            random.nextBytes(tmpBuffer);
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = tmpBuffer[i];
            }
        }

        [LineNumberTable(5)]
        [HideFromJava]
        public RandomExtensions() : base()
        {
        }
    }
}
