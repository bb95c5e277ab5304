/*
 * Converts between byte arrays and standard Base64 text with '=' padding, using ALPHABET and its
 * reverse table toInt. Both tables are built in the static constructor. encode and encodeBuffer
 * hand a byte range to toString. decode first checks the whole string against base64Regex, so
 * fromString only ever sees text the pattern accepts. The try methods wrap these calls, report
 * success as a java.lang.Boolean and put the result in a Holder.
 */
using valmebex.mitavik;
using System;

namespace valmebex.mitavik
{
    public class Base64 : java.lang.Object
    {
        /// <summary>
        /// Accepts only whole groups of four alphabet characters, optionally ending in two
        /// characters plus "==" or three plus "=". The empty string also matches.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static)]
        private static java.util.regex.Pattern base64Regex;

        /// <summary>
        /// Each index is a 6-bit value, and the character at it is that value's encoding.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static char[] ALPHABET;

        /// <summary>
        /// The reverse of ALPHABET, indexed by character code. Its 128 entries cover ASCII; any
        /// character outside the alphabet, '=' included, stays 0.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static int[] toInt;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void __clinit()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static)]
        [global::IKVM.Attributes.Signature("([BII)Ljava/lang/String;")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			107,
			162,
			99,
			110,
			99,
			99,
			104,
			108,
			115,
			147,
			101,
			117,
			127,
			1,
			127,
			1,
			115,
			102,
			126,
			106,
			138
		})]
        private static string toString(byte[] bytes, int index, int length)
        {
            // Every started group of three bytes becomes four characters. For example, 4 bytes
            // give (4+2)/3*4 = 8 characters, and 0 bytes give an empty string.
            char[] chars = new char[(length + 2) / 3 * 4];
            int position = 0;
            int offset = 0;
            int mask = 63;
            while (offset < length)
            {
                // Bytes are read as signed values; the masks below drop the sign bits, so only the
                // byte's own bits reach each index.
                int byte0 = (sbyte)bytes[index + offset++];
                // Bytes past the end count as 0, so the last group still writes four characters.
                // Padding later overwrites the ones that carry no data.
                int byte1 = offset < length ? (sbyte)bytes[index + offset++] : 0;
                int byte2 = offset < length ? (sbyte)bytes[index + offset++] : 0;
                // Each of the four indices takes 6 bits: the top 6 of byte0, then 2+4 bits, then
                // 4+2 bits, then the low 6 of byte2.
                chars[position++] = Base64.ALPHABET[byte0 >> 2 & mask];
                chars[position++] = Base64.ALPHABET[(byte0 << 4 | (byte1 & 255) >> 4) & mask];
                chars[position++] = Base64.ALPHABET[(byte1 << 2 | (byte2 & 255) >> 6) & mask];
                chars[position++] = Base64.ALPHABET[byte2 & mask];
            }
            // Example: the single byte 0x4D writes "TQ" plus two filler characters, and case 1
            // turns them into "TQ==". Two leftover bytes need one '='.
            switch (length % 3)
            {
                case 1:
                    chars[--position] = '=';
                    chars[--position] = '=';
                    break;
                case 2:
                    chars[--position] = '=';
                    break;
                default: break;
            }
            return java.lang.String.newhelper(chars);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static)]
        [global::IKVM.Attributes.Signature("(Ljava/lang/String;)[B")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			101,
			162,
			127,
			4,
			115,
			103,
			99,
			113,
			113,
			115,
			116,
			102,
			131,
			115,
			116,
			102,
			131,
			115,
			242,
			51,
			236,
			79
		})]
        private static byte[] fromString(string s)
        {
            // Padding is judged only from the string's end; decode's pattern check ensures '='
            // appears nowhere else.
            int padding = java.lang.String.instancehelper_endsWith(s, "==") ? 2 : (java.lang.String.instancehelper_endsWith(s, "=") ? 1 : 0);
            // Output length is three bytes per four characters, minus padding. For example, "TQ=="
            // gives 4*3/4-2 = 1 byte.
            byte[] bytes = new byte[java.lang.String.instancehelper_length(s) * 3 / 4 - padding];
            int mask = 255;
            int position = 0;
            for (int i = 0; i < java.lang.String.instancehelper_length(s); i += 4)
            {
                // '=' maps to 0 in toInt, so padded positions add nothing to the bytes written.
                int value0 = Base64.toInt[(int)java.lang.String.instancehelper_charAt(s, i)];
                int value1 = Base64.toInt[(int)java.lang.String.instancehelper_charAt(s, i + 1)];
                bytes[position++] = (byte)((value0 << 2 | value1 >> 4) & mask);
                // Stopping once the array is full keeps bytes built from padding from being
                // written past its end. With "TQ==" the method returns after the first byte.
                if (position >= bytes.Length)
                {
                    return bytes;
                }
                int value2 = Base64.toInt[(int)java.lang.String.instancehelper_charAt(s, i + 2)];
                bytes[position++] = (byte)((value1 << 4 | value2 >> 2) & mask);
                if (position >= bytes.Length)
                {
                    return bytes;
                }
                int value3 = Base64.toInt[(int)java.lang.String.instancehelper_charAt(s, i + 3)];
                // Only full groups reach this step; a padded final group returns at one of the
                // earlier checks.
                bytes[position++] = (byte)((value2 << 6 | value3) & mask);
            }
            return bytes;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
        [global::IKVM.Attributes.Signature("([B)Ljava/lang/String;")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			139,
			98,
			132,
			131
		})]
        public static string encode(byte[] b)
        {
            // A null array gives null, which tryEncode reads as failure.
            if (b == null)
            {
                return null;
            }
            return toString(b, 0, b.Length);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/DataBuffer;)Ljava/lang/String;")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			136,
			162,
			132,
			131
		})]
        public static string encodeBuffer(global::valmebex.mitavik.DataBuffer buffer)
        {
            if (buffer == null)
            {
                return null;
            }
            // Only the buffer's own window is encoded, from getIndex for getLength bytes, not the
            // whole data array.
            return toString(buffer.getData(), buffer.getIndex(), buffer.getLength());
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
        [global::IKVM.Attributes.Signature("(Ljava/lang/String;)[B")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			132,
			162,
			132,
			131,
			159,
			4,
			131
		})]
        public static byte[] decode(string s)
        {
            if (s == null)
            {
                return null;
            }
            // Text the pattern rejects yields null instead of an exception.
            if (!Base64.base64Regex.matcher(s).matches())
            {
                return null;
            }
            return Base64.fromString(s);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(5)]
        public Base64()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
        [global::IKVM.Attributes.Signature("([BLfm/mitavik/Holder<Ljava/lang/String;>;)Ljava/lang/Boolean;")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			126,
			66,
			104,
			132,
			138,
			104,
			159,
			5,
			130,
			104
		})]
        public static java.lang.Boolean tryEncode(byte[] b, global::valmebex.mitavik.Holder encoded)
        {
            java.lang.Boolean result;
            try
            {
                // For a null array, encode returns null, and this returns false without touching
                // the holder.
                string value = Base64.encode(b);
                if (value == null)
                {
                    result = java.lang.Boolean.valueOf(false);
                    return result;
                }
                encoded.setValue(value);
                result = java.lang.Boolean.valueOf(true);
                return result;
            }
            catch (global::System.Exception e) when (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) != null)
            {
                // On an exception the holder is cleared, unlike the null-input path above, which
                // leaves it as it was.
                encoded.setValue(null);
                result = java.lang.Boolean.valueOf(false);
            }
            return result;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/DataBuffer;Lfm/mitavik/Holder<Ljava/lang/String;>;)Ljava/lang/Boolean;")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			120,
			98,
			104,
			132,
			138,
			104,
			159,
			5,
			130,
			104
		})]
        public static java.lang.Boolean tryEncodeBuffer(global::valmebex.mitavik.DataBuffer buffer, global::valmebex.mitavik.Holder encoded)
        {
            java.lang.Boolean result;
            try
            {
                // Same rules as tryEncode, but only the buffer's index and length window is
                // encoded.
                string value = Base64.encodeBuffer(buffer);
                if (value == null)
                {
                    result = java.lang.Boolean.valueOf(false);
                    return result;
                }
                encoded.setValue(value);
                result = java.lang.Boolean.valueOf(true);
                return result;
            }
            catch (global::System.Exception e) when (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) != null)
            {
                encoded.setValue(null);
                result = java.lang.Boolean.valueOf(false);
            }
            return result;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
        [global::IKVM.Attributes.Signature("(Ljava/lang/String;Lfm/mitavik/Holder<[B>;)Ljava/lang/Boolean;")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			114,
			130,
			104,
			132,
			138,
			104,
			159,
			5,
			130,
			104
		})]
        public static java.lang.Boolean tryDecode(string s, global::valmebex.mitavik.Holder decoded)
        {
            java.lang.Boolean result;
            try
            {
                // Null input and text the pattern rejects both come back as null and give false,
                // leaving the holder unchanged.
                byte[] bytes = Base64.decode(s);
                if (bytes == null)
                {
                    result = java.lang.Boolean.valueOf(false);
                    return result;
                }
                decoded.setValue(bytes);
                result = java.lang.Boolean.valueOf(true);
                return result;
            }
            catch (global::System.Exception e) when (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) != null)
            {
                // Any exception that maps to java.lang.Exception ends here: the holder gets null
                // and the result is false.
                decoded.setValue(null);
                result = java.lang.Boolean.valueOf(false);
            }
            return result;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			134,
			130,
			240,
			160,
			95,
			144,
			208,
			140,
			15,
			199
		})]
        static Base64()
        {
            // Must be set before decode runs; all three tables are filled once, when the type is
            // first used.
            Base64.base64Regex = java.util.regex.Pattern.compile("^(?:[A-Za-z0-9+/]{4})*(?:[A-Za-z0-9+/]{2}==|[A-Za-z0-9+/]{3}=)?$");
            Base64.ALPHABET = java.lang.String.instancehelper_toCharArray("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/");
            Base64.toInt = new int[128];
            // Fills the reverse table. For example, ALPHABET[26] is 'a', so toInt['a'] becomes 26.
            for (int i = 0; i < Base64.ALPHABET.Length; i++)
            {
                Base64.toInt[(int)Base64.ALPHABET[i]] = i;
            }
        }
    }

}
