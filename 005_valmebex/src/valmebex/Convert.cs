/*
 * Converts between strings and numbers: parsing an integer in a given base, taking a char's code,
 * and Base64 encoding and decoding with the standard alphabet. The static constructor fills
 * ALPHABET and its reverse table toInt, which both Base64 methods rely on.
 */
namespace valmebex
{
	using java.lang;
	using IKVM.Attributes;
	using IKVM.Runtime;

	public class Convert : Object
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static char[] ALPHABET;
		/// <summary>
		/// Reverse lookup from an ASCII char code to its six-bit value; chars outside the alphabet
		/// map to 0.
		/// </summary>
		private static int[] toInt;

		[LineNumberTable(3)]
		public Convert()
		{
		}

		[LineNumberTable(7)]
		public static int toInt32(string value, int @base)
		{
			return Integer.valueOf(value, @base).intValue();
		}

		[LineNumberTable(new byte[] {159, 139, 65, 67})]
		public static int toInt32(char c)
		{
			return c;
		}

		[LineNumberTable(new byte[]
		{
			159,
			135,
			98,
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
		public static byte[] fromBase64String(string s)
		{
			// The output size is three bytes per four chars minus the padding count; e.g. an
			// 8-char string ending in one '=' gives 8*3/4-1 = 5 bytes.
			int padding = s.EndsWith("==", global::System.StringComparison.Ordinal) ? 2 : (s.EndsWith("=", global::System.StringComparison.Ordinal) ? 1 : 0);
			byte[] result = new byte[s.Length * 3 / 4 - padding];
			int mask = 255;
			int index = 0;
			for (int i = 0; i < s.Length; i += 4)
			{
				int c0 = toInt[s[i]];
				int c1 = toInt[s[i + 1]];
				result[index++] = (byte)(((c0 << 2) | (c1 >> 4)) & mask);
				// Returning as soon as every byte is filled means padding chars after the last
				// real byte are never looked up.
				if (index >= result.Length)
				{
					return result;
				}
				int c2 = toInt[s[i + 2]];
				result[index++] = (byte)(((c1 << 4) | (c2 >> 2)) & mask);
				if (index >= result.Length)
				{
					return result;
				}
				int c3 = toInt[s[i + 3]];
				result[index++] = (byte)(((c2 << 6) | c3) & mask);
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			159,
			129,
			98,
			100,
			110,
			99,
			99,
			104,
			106,
			113,
			145,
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
		public static string toBase64String(byte[] b)
		{
			int length = b.Length;
			// Four chars for each started group of three bytes; e.g. 4 bytes gives (4+2)/3*4 = 8
			// chars.
			char[] chars = new char[(length + 2) / 3 * 4];
			int charIndex = 0;
			int i = 0;
			while (i < length)
			{
				// Bytes are read as signed, so b1 and b2 are masked to 0 to 255 before right
				// shifts to keep sign bits out; missing trailing bytes count as 0.
				int b0 = (sbyte)b[i++];
				int b1 = i < length ? (sbyte)b[i++] : 0;
				int b2 = i < length ? (sbyte)b[i++] : 0;
				int mask = 63;
				chars[charIndex++] = ALPHABET[(b0 >> 2) & mask];
				chars[charIndex++] = ALPHABET[((b0 << 4) | ((b1 & 255) >> 4)) & mask];
				chars[charIndex++] = ALPHABET[((b1 << 2) | ((b2 & 255) >> 6)) & mask];
				chars[charIndex++] = ALPHABET[b2 & mask];
			}
			// Padding overwrites the trailing chars built from zero fill: a remainder of 1
			// replaces the last two with '=' and a remainder of 2 the last one; e.g. 4 bytes
			// leaves remainder 1, so chars 7 and 8 become '='.
			int remainder = length % 3;
			if (remainder == 1)
			{
				chars[--charIndex] = '=';
			}
			if (remainder == 1 || remainder == 2)
			{
				chars[--charIndex] = '=';
			}
			return new string(chars);
		}

		[LineNumberTable(new byte[] {159, 139, 162, 144, 208, 140, 15, 199})]
		static Convert()
		{
			ALPHABET = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/".ToCharArray();
			toInt = new int[128];
			for (int i = 0; i < ALPHABET.Length; i++)
			{
				toInt[ALPHABET[i]] = i;
			}
		}
	}
}
