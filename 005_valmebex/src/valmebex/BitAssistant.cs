/*
 * Static helpers for byte-level work: reading bytes as unsigned ints and longs, shifts that treat
 * the sign bit as data, hex and binary text conversion, and copying, slicing, comparing, reversing
 * and filling byte arrays. Float and double conversion goes through java.nio.ByteBuffer in
 * big-endian order. The short, integer and long conversions pass a false flag to Binary in every
 * call. isLittleEndian reports false to match. No method keeps state, so calls can come in any
 * order.
 */
namespace valmebex
{
	using System;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using IKVM.Runtime;
	
	public class BitAssistant : java.lang.Object
	{
		
		/// <summary>
		/// Returns the byte as a value from 0 to 255. The byte is first read as signed, and 256 is
		/// added back to negatives, so 200 becomes -56 and then 200 again.
		/// </summary>
		[LineNumberTable(new byte[] {159, 134, 97, 68, 99, 109})]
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
		/// Bits moved past bit 31 are lost, and C# uses only the low five bits of count.
		/// </summary>
		[LineNumberTable(80)]
		public static int leftShiftInteger(int value, int count)
		{
			return value << count;
		}
		
		/// <summary>
		/// Same widening as castInteger, producing a long from 0 to 255.
		/// </summary>
		[LineNumberTable(new byte[] {159, 131, 97, 68, 100, 111})]
		public static long castLong(byte value)
		{
			long result = (sbyte)value;
			if (result < 0L)
			{
				result += 256L;
			}
			return result;
		}
		
		[LineNumberTable(91)]
		public static long leftShiftLong(long value, int count)
		{
			return value << count;
		}
		
		[LineNumberTable(359)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getHexString(byte[] array)
		{
			return getHexString(array, 0, array.Length);
		}
		
		/// <summary>
		/// Parses pairs of hex digits into bytes. For "0aFf", '0' gives 0 and 'a' gives 10, so the
		/// first byte is 0x0A; 'F' gives 15 shifted to 240, plus 15, so the second byte is 0xFF.
		/// The input length must be even: with an odd length, the last pass asks for the character
		/// past the end and charAt throws. Character.digit returns -1 for a non-hex character, so
		/// such a pair yields a byte built from -1 instead of an error.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			45,
			66,
			104,
			106,
			135,
			31,
			9,
			231,
			69
		})]
		public static byte[] getHexBytes(string s)
		{
			int length = java.lang.String.instancehelper_length(s);
			byte[] bytes = new byte[length / 2];
			for (int i = 0; i < length; i += 2)
			{
				bytes[i / 2] = (byte)((java.lang.Character.digit(java.lang.String.instancehelper_charAt(s, i), 16) << 4) + java.lang.Character.digit(java.lang.String.instancehelper_charAt(s, i + 1), 16));
			}
			return bytes;
		}
		
		/// <summary>
		/// Unsigned shift: zeros fill from the left whatever the sign, so -16 (0xFFFFFFF0) shifted
		/// by 28 gives 15, not -1.
		/// </summary>
		[LineNumberTable(124)]
		public static int rightShiftInteger(int value, int count)
		{
			return (int)((uint)value >> count);
		}
		
		/// <summary>
		/// Unsigned 64-bit shift, so a negative value becomes non-negative for any count from 1 to
		/// 63.
		/// </summary>
		[LineNumberTable(135)]
		public static long rightShiftLong(long value, int count)
		{
			return (long)((ulong)value >> count);
		}
		
		/// <summary>
		/// System.arraycopy also handles overlapping ranges in one array, and it throws when a
		/// range runs past either array.
		/// </summary>
		[LineNumberTable(new byte[] {159, 61, 98, 110})]
		public static void copy(byte[] source, int sourceIndex, byte[] destination, int destinationIndex, int length)
		{
			java.lang.System.arraycopy((Array)source, sourceIndex, (Array)destination, destinationIndex, length);
		}
		
		/// <summary>
		/// Copies count bytes starting at offset into a new array. If offset plus count passes the
		/// end of array, indexing throws; a count of 0 gives an empty array.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			69,
			98,
			104,
			135,
			9,
			199
		})]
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
		/// Each byte in the range becomes two lowercase hex digits. toHexString gives one digit for
		/// values under 16, so a '0' is put in front, turning 5 into "05" while 255 stays "ff".
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			50,
			98,
			103,
			137,
			112,
			106,
			138,
			233,
			58,
			231,
			72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getHexString(byte[] array, int offset, int length)
		{
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			for (int i = offset; i < offset + length; i++)
			{
				string hex = java.lang.Integer.toHexString(0xFF & array[i]);
				if (java.lang.String.instancehelper_length(hex) == 1)
				{
					stringBuilder.append('0');
				}
				stringBuilder.append(hex);
			}
			return stringBuilder.toString();
		}
		
		/// <summary>
		/// Each byte becomes exactly eight characters. toBinaryString drops leading zeros, "%8s"
		/// pads on the left with spaces to width 8, and the spaces are then turned into '0', so 5
		/// goes "101", then "     101", then "00000101".
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			37,
			98,
			106,
			137,
			31,
			13,
			199
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getBinaryString(byte[] array, int offset, int length)
		{
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder(length * 8);
			for (int i = offset; i < offset + length; i++)
			{
				string bits = java.lang.String.format("%8s", new object[]
				{
					java.lang.Integer.toBinaryString((int)array[i])
				});
				stringBuilder.append(java.lang.String.instancehelper_replace(bits, ' ', '0'));
			}
			return stringBuilder.toString();
		}
		
		/// <summary>
		/// Reverses getBinaryString by parsing every eight characters in base 2 into one byte, so
		/// "0000010111111111" gives {5, 255}. A length that is not a multiple of 8 returns an empty
		/// array without parsing, and a character other than 0 or 1 makes parseInt throw.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			33,
			66,
			148,
			111,
			99,
			99,
			134,
			21,
			203,
			195
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] getBinaryBytes(string s)
		{
			int length = java.lang.String.instancehelper_length(s);
			if (length % 8 == 0)
			{
				byte[] bytes = new byte[java.lang.String.instancehelper_length(s) / 8];
				int index = 0;
				int position = 0;
				while (index < bytes.Length)
				{
					bytes[index] = (byte)java.lang.Integer.parseInt(java.lang.String.instancehelper_substring(s, position, position + 8), 2);
					index++;
					position += 8;
				}
				return bytes;
			}
			return new byte[0];
		}
		
		/// <summary>
		/// A new ByteBuffer is big-endian, so the four bytes come out most significant first.
		/// </summary>
		[LineNumberTable(460)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] getFloatBytesNetwork(float value)
		{
			return java.nio.ByteBuffer.allocate(4).putFloat(value).array();
		}
		
		[LineNumberTable(470)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] getDoubleBytesNetwork(double value)
		{
			return java.nio.ByteBuffer.allocate(8).putDouble(value).array();
		}
		
		/// <summary>
		/// The short is widened to int before the call, so a negative short arrives at
		/// Binary.toBytes16 sign-extended.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			22,
			65,
			67
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] getShortBytesNetwork(short value)
		{
			int widened = value;
			return Binary.toBytes16(widened, false);
		}
		
		[LineNumberTable(490)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] getShortBytesFromIntegerNetwork(int value)
		{
			return Binary.toBytes16(value, false);
		}
		
		[LineNumberTable(500)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] getIntegerBytesNetwork(int value)
		{
			return Binary.toBytes32(value, false);
		}
		
		/// <summary>
		/// Same as getIntegerBytesNetwork but takes a long, which is passed unchanged to
		/// Binary.toBytes32.
		/// </summary>
		[LineNumberTable(510)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] getIntegerBytesFromLongNetwork(long value)
		{
			return Binary.toBytes32(value, false);
		}
		
		[LineNumberTable(520)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] getLongBytesNetwork(long value)
		{
			return Binary.toBytes64(value, false);
		}
		
		/// <summary>
		/// Reads four bytes from startIndex in big-endian order through a buffer over the same
		/// array. Fewer than four bytes after startIndex make wrap or getFloat throw.
		/// </summary>
		[LineNumberTable(531)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static float toFloatNetwork(byte[] value, int startIndex)
		{
			return java.nio.ByteBuffer.wrap(value, startIndex, 4).order(java.nio.ByteOrder.BIG_ENDIAN).getFloat();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(542)]
		public static double toDoubleNetwork(byte[] value, int startIndex)
		{
			return java.nio.ByteBuffer.wrap(value, startIndex, 8).order(java.nio.ByteOrder.BIG_ENDIAN).getDouble();
		}
		
		/// <summary>
		/// Narrows what Binary.fromBytes16 returns to short, keeping the low 16 bits;
		/// toIntegerFromShortNetwork returns the same value without narrowing.
		/// </summary>
		[LineNumberTable(553)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static short toShortNetwork(byte[] value, int startIndex)
		{
			return (short)Binary.fromBytes16(value, startIndex, false);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(564)]
		public static int toIntegerFromShortNetwork(byte[] value, int startIndex)
		{
			return Binary.fromBytes16(value, startIndex, false);
		}
		
		/// <summary>
		/// The cast keeps the low 32 bits of what Binary.fromBytes32 returns, while
		/// toLongFromIntegerNetwork passes it on unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(575)]
		public static int toIntegerNetwork(byte[] value, int startIndex)
		{
			return (int)Binary.fromBytes32(value, startIndex, false);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(586)]
		public static long toLongFromIntegerNetwork(byte[] value, int startIndex)
		{
			return Binary.fromBytes32(value, startIndex, false);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(597)]
		public static long toLongNetwork(byte[] value, int startIndex)
		{
			return Binary.fromBytes64(value, startIndex, false);
		}
		
		[LineNumberTable(5)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BitAssistant()
		{
		}
		
		/// <summary>
		/// Always false, in line with the big-endian ByteBuffer reads and writes in this class.
		/// </summary>
		[LineNumberTable(13)]
		public static bool isLittleEndian()
		{
			return false;
		}
		
		/// <summary>
		/// Keeps the low eight bits, so 300 becomes 44.
		/// </summary>
		[LineNumberTable(23)]
		public static byte castByte(int value)
		{
			return (byte)value;
		}
		
		/// <summary>
		/// The byte is read as signed, widened to int, shifted, then cut back to eight bits. For
		/// 0x81 shifted by 1: -127 becomes 0xFFFFFF02, then 0x02.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			128,
			129,
			68
		})]
		public static byte leftShift(byte value, int count)
		{
			int widened = (sbyte)value;
			return (byte)(widened << count);
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			125,
			97,
			67
		})]
		public static short leftShiftShort(short value, int count)
		{
			int widened = value;
			return (short)(widened << count);
		}
		
		/// <summary>
		/// The byte is sign-extended before the unsigned int shift, so ones fill from the left for
		/// bytes of 0x80 and above. For 0x80 shifted by 1: 0xFFFFFF80 becomes 0x7FFFFFC0, which
		/// gives 0xC0, not 0x40.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			117,
			129,
			68
		})]
		public static byte rightShift(byte value, int count)
		{
			int widened = (sbyte)value;
			return (byte)((uint)widened >> count);
		}
		
		/// <summary>
		/// Same sign extension as rightShift: 0x8000 shifted by 1 gives 0xC000 after cutting back
		/// to 16 bits.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			114,
			97,
			67
		})]
		public static short rightShiftShort(short value, int count)
		{
			int widened = value;
			return (short)((uint)widened >> count);
		}
		
		/// <summary>
		/// Two null arrays count as equal and one null as unequal. Otherwise the lengths must
		/// match, and the scan stops at the first differing byte.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			106,
			130,
			135,
			131,
			135,
			131,
			135,
			131,
			136,
			137,
			227,
			60,
			231,
			71
		})]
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
		/// Compares length bytes from each offset. Two nulls are equal whatever the offsets, and a
		/// range running past the end of either array returns false instead of throwing.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			97,
			98,
			135,
			131,
			135,
			131,
			145,
			163,
			136,
			141,
			227,
			60,
			231,
			71
		})]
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
		/// The loop keeps going after a mismatch and only clears a flag, so the number of
		/// comparisons depends on the length alone, not on where the first difference sits. The
		/// null and length checks still return early.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			89,
			66,
			135,
			131,
			135,
			131,
			135,
			163,
			99,
			136,
			137,
			227,
			60,
			231,
			71
		})]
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
			int same = 1;
			for (int i = 0; i < array1.Length; i++)
			{
				if (array1[i] != array2[i])
				{
					same = 0;
				}
			}
			return same != 0;
		}
		
		/// <summary>
		/// Ranged form of the full scan, with the same null and bounds rules as the ranged
		/// sequencesAreEqual.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			80,
			98,
			135,
			131,
			135,
			131,
			145,
			163,
			99,
			136,
			141,
			227,
			60,
			231,
			71
		})]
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
			int same = 1;
			for (int i = 0; i < length; i++)
			{
				if (array1[offset1 + i] != array2[offset2 + i])
				{
					same = 0;
				}
			}
			return same != 0;
		}
		
		/// <summary>
		/// Copies from offset to the end; an offset equal to the length gives an empty array.
		/// </summary>
		[LineNumberTable(281)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] subArray(byte[] array, int offset)
		{
			return subArray(array, offset, array.Length - offset);
		}
		
		/// <summary>
		/// Swaps each byte in the first half with its mirror. For odd lengths the middle byte stays
		/// put, and lengths 0 and 1 change nothing.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			66,
			162,
			138,
			106,
			108,
			229,
			60,
			231,
			70
		})]
		public static void reverse(byte[] array)
		{
			for (int i = 0; i < array.Length / 2; i++)
			{
				byte b = array[array.Length - i - 1];
				array[array.Length - i - 1] = array[i];
				array[i] = b;
			}
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			58,
			98,
			110
		})]
		public static void copyFloats(float[] source, int sourceIndex, float[] destination, int destinationIndex, int length)
		{
			java.lang.System.arraycopy((Array)source, sourceIndex, (Array)destination, destinationIndex, length);
		}
		
		/// <summary>
		/// Fills index up to index+length with the low eight bits of value, so 0x1FF writes 0xFF.
		/// Arrays.fill throws if the range is out of bounds.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			55,
			98,
			111
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void set(byte[] array, int index, int length, int value)
		{
			byte b = (byte)value;
			java.util.Arrays.fill(array, index, index + length, b);
		}
		
		[LineNumberTable(407)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getBinaryString(byte[] array)
		{
			return getBinaryString(array, 0, array.Length);
		}
	}
}
