/*
 * Static helpers for byte-level work: Java-style unsigned shifts and byte widening, slicing and
 * copying byte arrays, converting between bytes and hex or binary text, and comparing byte ranges
 * either with an early exit or by visiting every byte. The class keeps no state, so each method
 * works only on its arguments. The text converters come in pairs that read back each other's
 * output: getHexString with getHexBytes, and getBinaryString with getBinaryBytes. The overloads
 * that take a whole array forward to the offset-and-length overload with offset 0 and the full
 * length.
 */
namespace valmebex.mitavik
{
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using IKVM.Runtime;

    public class BitAssistant
    {
        /// <summary>
        /// Logical shift: the cast to ulong makes zeros enter from the left instead of copies of
        /// the sign bit, as Java's &gt;&gt;&gt; does. For example, -8 shifted by 1 gives
        /// 0x7FFFFFFFFFFFFFFC. C# uses only the low 6 bits of count.
        /// </summary>
        [LineNumberTable(126)]
        public static long rightShiftLong(long value, int count)
        {
            return (long)((ulong)value >> count);
        }

        /// <summary>
        /// Returns the byte's unsigned value 0..255. The sbyte cast reads it as -128..127, and a
        /// negative result is moved back up by 256, so 0xF0 becomes -16 and then 240.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 136, 65, 68, 99, 109 })]
        public static int castInteger(byte value)
        {
            int result = (sbyte)value;
            if (result < 0)
            {
                result += 256;
            }
            return result;
        }

        /// <summary>
        /// Copies from offset to the end of the array, so offset must lie between 0 and
        /// array.Length. An offset equal to array.Length gives an empty array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(272)]
        public static byte[] subArray(byte[] array, int offset)
        {
            return BitAssistant.subArray(array, offset, array.Length - offset);
        }

        /// <summary>
        /// Returns a new array of count bytes and leaves the source unchanged. A range that runs
        /// past the end of array throws IndexOutOfRangeException when the loop reaches the first
        /// missing index.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 71, 66, 104, 135, 9, 199 })]
        public static byte[] subArray(byte[] array, int offset, int count)
        {
            byte[] result = new byte[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = array[offset + i];
            }
            return result;
        }

        /// <summary>
        /// Copies length bytes through the runtime's primitive array-copy helper instead of a loop.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 63, 66, 110 })]
        public static void copy(byte[] source, int sourceIndex, byte[] destination, int destinationIndex, int length)
        {
            ByteCodeHelper.arraycopy_primitive_1(source, sourceIndex, destination, destinationIndex, length);
        }

        /// <summary>
        /// Keeps only the low 8 bits, so 300 becomes 44 and -1 becomes 255.
        /// </summary>
        [LineNumberTable(14)]
        public static byte castByte(int value)
        {
            return (byte)value;
        }

        /// <summary>
        /// Reads the string two characters at a time, high nibble first, so "1f" gives (1 &lt;&lt;
        /// 4) + 15 = 31. The string needs an even length: with an odd length the last step indexes
        /// past the string or the result and throws IndexOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 48, 162, 104, 106, 135, 121, 240, 61, 231, 69 })]
        public static byte[] getHexBytes(String s)
        {
            int length = s.Length;
            byte[] bytes = new byte[length / 2];
            for (int i = 0; i < length; i += 2)
            {
                bytes[i / 2] = (byte)((global::java.lang.Character.digit(s[i], 16) << 4) + global::java.lang.Character.digit(s[i + 1], 16));
            }
            return bytes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(350)]
        public static String getHexString(byte[] array)
        {
            return BitAssistant.getHexString(array, 0, array.Length);
        }

        /// <summary>
        /// Logical shift through uint, so -1 shifted by 28 gives 15. Only the low 5 bits of count
        /// are used.
        /// </summary>
        [LineNumberTable(115)]
        public static int rightShiftInteger(int value, int count)
        {
            return (int)((uint)value >> count);
        }

        /// <summary>
        /// Bits shifted past bit 31 are lost, and only the low 5 bits of count are used, so a count
        /// of 32 leaves value unchanged.
        /// </summary>
        [LineNumberTable(71)]
        public static int leftShiftInteger(int value, int count)
        {
            return value << count;
        }

        /// <summary>
        /// Same widening as castInteger, returning 0..255 as a long.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 133, 65, 68, 100, 111 })]
        public static long castLong(byte value)
        {
            long result = (sbyte)value;
            if (result < 0L)
            {
                result += 256L;
            }
            return result;
        }

        /// <summary>
        /// Only the low 6 bits of count are used, so a count of 64 leaves value unchanged.
        /// </summary>
        [LineNumberTable(82)]
        public static long leftShiftLong(long value, int count)
        {
            return value << count;
        }

        /// <summary>
        /// Writes two lowercase hex digits per byte, in order. Values below 16 get a leading '0',
        /// so byte 10 becomes "0a" and the output is always 2 × length characters, the layout
        /// getHexBytes reads back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 52, 66, 103, 137, 112, 106, 138, 233, 58, 231, 72 })]
        public static String getHexString(byte[] array, int offset, int length)
        {
            global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
            for (int i = offset; i < offset + length; i++)
            {
                String hex = global::java.lang.Integer.toHexString(array[i] & 0xFF);
                if (hex.Length == 1)
                {
                    stringBuilder.append('0');
                }
                stringBuilder.append(hex);
            }
            return stringBuilder.toString();
        }

        /// <summary>
        /// Each byte becomes exactly eight characters, so the builder is sized to length * 8 up
        /// front.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 39, 66, 106, 137, 31, 13, 199 })]
        public static String getBinaryString(byte[] array, int offset, int length)
        {
            global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder(length * 8);
            for (int i = offset; i < offset + length; i++)
            {
                // toBinaryString drops leading zeros, so %8s right-aligns the digits in eight
                // places and the padding spaces are then turned into zeros. For example, 5 gives
                // "101", then "     101", then "00000101".
                stringBuilder.append(global::java.lang.String.instancehelper_replace(global::java.lang.String.format("%8s", new object[1]
                {
                global::java.lang.Integer.toBinaryString(array[i])
                }), ' ', '0'));
            }
            return stringBuilder.toString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(5)]
        public BitAssistant()
        {
        }

        /// <summary>
        /// The sign extension through sbyte never reaches the low 8 bits after a left shift, so the
        /// result is the byte's own bits shifted with the overflow dropped: 0x81 shifted by 1 gives
        /// 0x02.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 130, 97, 68 })]
        public static byte leftShift(byte value, int count)
        {
            int extended = (sbyte)value;
            return (byte)(extended << count);
        }

        /// <summary>
        /// The cast drops bits beyond the low 16, so 0x4000 shifted by 2 gives 0.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 127, 65, 67 })]
        public static short leftShiftShort(short value, int count)
        {
            int extended = value;
            return (short)(extended << count);
        }

        /// <summary>
        /// The byte is sign-extended to 32 bits before the unsigned shift, so for bytes with the
        /// top bit set the extension bits move into the result. For example, 0x80 becomes
        /// 0xFFFFFF80, shifting by 1 gives 0x7FFFFFC0, and the cast keeps 0xC0. Bytes below 0x80
        /// shift with zeros entering.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 119, 97, 68 })]
        public static byte rightShift(byte value, int count)
        {
            int extended = (sbyte)value;
            return (byte)((int)((uint)extended >> count));
        }

        /// <summary>
        /// Works like rightShift but on 16 bits: -2 (0xFFFE) extends to 0xFFFFFFFE, shifts by 1 to
        /// 0x7FFFFFFF, and the cast keeps 0xFFFF, which is -1.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 116, 65, 67 })]
        public static short rightShiftShort(short value, int count)
        {
            int extended = value;
            return (short)((int)((uint)extended >> count));
        }

        /// <summary>
        /// Two null arrays count as equal, and a single null or a length mismatch counts as
        /// unequal. Otherwise the loop returns false at the first differing byte.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 108, 98, 135, 131, 135, 131, 135, 131, 136, 137, 227, 60, 231, 71 })]
        public static bool sequencesAreEqual(byte[] array1, byte[] array2)
        {
            if (array1 == null && array2 == null)
            {
                return true;
            }
            if (array1 == null || array2 == null)
            {
                return false;
            }
            if (array1.Length != array2.Length)
            {
                return false;
            }
            for (int i = 0; i < array1.Length; i++)
            {
                if (array1[i] != array2[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Compares length bytes starting at each offset. A range that runs past either array's end
        /// returns false instead of throwing, and a length of 0 within bounds returns true.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 99, 66, 135, 131, 135, 131, 145, 163, 136, 141, 227, 60, 231, 71 })]
        public static bool sequencesAreEqual(byte[] array1, int offset1, byte[] array2, int offset2, int length)
        {
            if (array1 == null && array2 == null)
            {
                return true;
            }
            if (array1 == null || array2 == null)
            {
                return false;
            }
            if (array1.Length < offset1 + length || array2.Length < offset2 + length)
            {
                return false;
            }
            for (int i = 0; i < length; i++)
            {
                if (array1[offset1 + i] != array2[offset2 + i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Keeps the same null and length rules as sequencesAreEqual. After those checks, the loop
        /// visits every byte and folds each match into equal with &amp;=, with no early exit, so
        /// the work done does not depend on where the arrays first differ.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 92, 162, 135, 131, 135, 131, 135, 163, 99, 136, 137, 227, 60, 231, 71 })]
        public static bool sequencesAreEqualConstantTime(byte[] array1, byte[] array2)
        {
            if (array1 == null && array2 == null)
            {
                return true;
            }
            if (array1 == null || array2 == null)
            {
                return false;
            }
            if (array1.Length != array2.Length)
            {
                return false;
            }
            int equal = 1;
            for (int i = 0; i < array1.Length; i++)
            {
                equal &= ((array1[i] != array2[i]) ? 0 : 1);
            }
            return 0 != equal;
        }

        /// <summary>
        /// Range form of the check above: a range past either array's end returns false before the
        /// loop, and inside the range every byte pair is compared.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 82, 66, 135, 131, 135, 131, 145, 163, 99, 136, 141, 227, 60, 231, 71 })]
        public static bool sequencesAreEqualConstantTime(byte[] array1, int offset1, byte[] array2, int offset2, int length)
        {
            if (array1 == null && array2 == null)
            {
                return true;
            }
            if (array1 == null || array2 == null)
            {
                return false;
            }
            if (array1.Length < offset1 + length || array2.Length < offset2 + length)
            {
                return false;
            }
            int equal = 1;
            for (int i = 0; i < length; i++)
            {
                equal &= ((array1[offset1 + i] != array2[offset2 + i]) ? 0 : 1);
            }
            return 0 != equal;
        }

        /// <summary>
        /// Reverses in place by swapping each index in the first half with its mirror, so {1,2,3}
        /// becomes {3,2,1}. For an odd length the middle byte stays where it is.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 68, 130, 138, 106, 108, 229, 60, 231, 70 })]
        public static void reverse(byte[] array)
        {
            for (int i = 0; i < array.Length / 2; i++)
            {
                int last = array[array.Length - i - 1];
                array[array.Length - i - 1] = array[i];
                array[i] = (byte)last;
            }
        }

        /// <summary>
        /// Float-array counterpart of copy, using the helper's float variant.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 60, 66, 110 })]
        public static void copyFloats(float[] source, int sourceIndex, float[] destination, int destinationIndex, int length)
        {
            ByteCodeHelper.arraycopy_primitive_4(source, sourceIndex, destination, destinationIndex, length);
        }

        /// <summary>
        /// Fills the half-open range from index to index + length with the low 8 bits of value, so
        /// a value of 256 writes zeros.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 57, 66, 111 })]
        public static void set(byte[] array, int index, int length, int value)
        {
            global::java.util.Arrays.fill(array, index, index + length, (byte)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(398)]
        public static String getBinaryString(byte[] array)
        {
            return BitAssistant.getBinaryString(array, 0, array.Length);
        }

        /// <summary>
        /// Accepts only strings whose length is a multiple of 8 and returns an empty array
        /// otherwise. An empty string also gives an empty array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 36, 162, 148, 111, 99, 99, 134, 21, 203, 195 })]
        public static byte[] getBinaryBytes(String s)
        {
            int length = s.Length;
            if (length % 8 == 0)
            {
                byte[] bytes = new byte[s.Length / 8];
                int position = 0;
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Each group of eight characters is parsed in base 2 and truncated to a byte,
                    // so "11111111" gives 255. A character other than 0 or 1 makes
                    // Integer.parseInt throw NumberFormatException.
                    bytes[i] = (byte)global::java.lang.Integer.parseInt(s.Substring(position, 8), 2);
                    position += 8;
                }
                return bytes;
            }
            return new byte[0];
        }
    }
}
