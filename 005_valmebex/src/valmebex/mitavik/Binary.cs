/*
 * Converts integers to and from fixed-width byte sequences of 16 to 64 bits in either byte order.
 * It also packs and unpacks big-endian bit fields of 1 to 23 bits that start at a bit offset, and
 * converts between '0'/'1' strings and bytes. The frame methods split two-plane byte frames apart,
 * join them again, and can rotate them by 90, 180 or 270. Every member is static; the only shared
 * state is the read-only mask table used by the bit-field writer. Most writers pair an overload
 * that allocates a right-sized array at index 0 with one that writes into a caller's buffer. Byte
 * writers return null when the buffer is short, bit-field writers throw, and the tryFromBytes
 * readers check bounds before reading.
 */
using System;

namespace valmebex.mitavik
{
	public class Binary
	{
		/// <summary>
		/// Row bitCount - 1 serves a field of that width, covering widths 1 to 24. Entry i is
		/// shifted right by the bit offset and cut to 8 bits to give the keep mask for the i-th
		/// byte the field touches. Set bits keep what is already in the output byte, and clear bits
		/// take the new field. Rows for widths 1-8 have two entries, 9-16 three and 17-24 four.
		/// That is the most bytes a field of that width spans at offset 7: for example 10 + 7 = 17
		/// bits rounds up to three bytes.
		/// </summary>
		private static readonly int[][] bitmasks = new int[][]
		{
			new int[] { 65407, 32767 },
			new int[] { 65343, 16383 },
			new int[] { 65311, 8191 },
			new int[] { 65295, 4095 },
			new int[] { 65287, 2047 },
			new int[] { 65283, 1023 },
			new int[] { 65281, 511 },
			new int[] { 65280, 255 },
			new int[] { 65280, 127, 32767 },
			new int[] { 65280, 63, 16383 },
			new int[] { 65280, 31, 8191 },
			new int[] { 65280, 15, 4095 },
			new int[] { 65280, 7, 2047 },
			new int[] { 65280, 3, 1023 },
			new int[] { 65280, 1, 511 },
			new int[] { 65280, 0, 255 },
			new int[] { 65280, 0, 127, 32767 },
			new int[] { 65280, 0, 63, 16383 },
			new int[] { 65280, 0, 31, 8191 },
			new int[] { 65280, 0, 15, 4095 },
			new int[] { 65280, 0, 7, 2047 },
			new int[] { 65280, 0, 3, 1023 },
			new int[] { 65280, 0, 1, 511 },
			new int[] { 65280, 0, 0, 255 }
		};

		/// <summary>
		/// Writes the low 32 bits of value at outputIndex; higher bits are dropped by the byte
		/// casts. Returns the array it was given, or null without writing anything. For 0x12345678,
		/// little-endian gives 78 56 34 12 and big-endian gives 12 34 56 78.
		/// </summary>
		public static byte[] toBytes32(long /** long **/ value, bool littleEndian, byte[] output, int outputIndex)
		{
			// outputIndex + 3 is the last byte written, so it must be a valid index. With a 4-byte
			// array, index 0 passes and index 1 returns null. A negative outputIndex is not caught
			// here and fails on the array access.
			if (outputIndex + 3 >= output.Length)
			{
				return null;
			}
			if (littleEndian)
			{
				output[outputIndex] = (byte)value;
				output[outputIndex + 1] = (byte)(value >> 8);
				output[outputIndex + 2] = (byte)(value >> 16);
				output[outputIndex + 3] = (byte)(value >> 24);
			}
			else
			{
				output[outputIndex] = (byte)(value >> 24);
				output[outputIndex + 1] = (byte)(value >> 16);
				output[outputIndex + 2] = (byte)(value >> 8);
				output[outputIndex + 3] = (byte)value;
			}
			return output;
		}

		/// <summary>
		/// The fresh 4-byte array always passes the size check, so this overload never returns
		/// null.
		/// </summary>
		public static byte[] toBytes32(long /** long **/ value, bool littleEndian)
		{
			return toBytes32(value, littleEndian, new byte[4], 0);
		}

		/// <summary>
		/// Each byte is widened to long before shifting, so the top byte cannot make the result
		/// negative: FF FF FF FF gives 4294967295, not -1. No bounds check is made; tryFromBytes32
		/// adds one.
		/// </summary>
		public static long /** long **/ fromBytes32(byte[] input, int inputIndex, bool littleEndian)
		{
			if (littleEndian)
			{
				return (long)input[inputIndex]
					| ((long)input[inputIndex + 1] << 8)
					| ((long)input[inputIndex + 2] << 16)
					| ((long)input[inputIndex + 3] << 24);
			}
			return ((long)input[inputIndex] << 24)
				| ((long)input[inputIndex + 1] << 16)
				| ((long)input[inputIndex + 2] << 8)
				| (long)input[inputIndex + 3];
		}

		/// <summary>
		/// The byte shifted by 56 lands in the sign bit. A most significant byte of 0x80 or more
		/// therefore gives a negative long, and every long round-trips through toBytes64.
		/// </summary>
		public static long /** long **/ fromBytes64(byte[] input, int inputIndex, bool littleEndian)
		{
			if (littleEndian)
			{
				return (long)input[inputIndex]
					| ((long)input[inputIndex + 1] << 8)
					| ((long)input[inputIndex + 2] << 16)
					| ((long)input[inputIndex + 3] << 24)
					| ((long)input[inputIndex + 4] << 32)
					| ((long)input[inputIndex + 5] << 40)
					| ((long)input[inputIndex + 6] << 48)
					| ((long)input[inputIndex + 7] << 56);
			}
			return ((long)input[inputIndex] << 56)
				| ((long)input[inputIndex + 1] << 48)
				| ((long)input[inputIndex + 2] << 40)
				| ((long)input[inputIndex + 3] << 32)
				| ((long)input[inputIndex + 4] << 24)
				| ((long)input[inputIndex + 5] << 16)
				| ((long)input[inputIndex + 6] << 8)
				| (long)input[inputIndex + 7];
		}

		public static byte[] toBytes64(long /** long **/ value, bool littleEndian)
		{
			// The array is exactly eight bytes, so the size check passes and the result is never
			// null.
			return toBytes64(value, littleEndian, new byte[8], 0);
		}

		/// <summary>
		/// Writes all 64 bits at outputIndex in the chosen order. Returns null, leaving output
		/// untouched, when outputIndex + 7 is past the end.
		/// </summary>
		public static byte[] toBytes64(long value, bool littleEndian, byte[] output, int outputIndex)
		{
			if (outputIndex + 7 >= output.Length)
			{
				return null;
			}
			if (littleEndian)
			{
				output[outputIndex] = (byte)value;
				output[outputIndex + 1] = (byte)(value >> 8);
				output[outputIndex + 2] = (byte)(value >> 16);
				output[outputIndex + 3] = (byte)(value >> 24);
				output[outputIndex + 4] = (byte)(value >> 32);
				output[outputIndex + 5] = (byte)(value >> 40);
				output[outputIndex + 6] = (byte)(value >> 48);
				output[outputIndex + 7] = (byte)(value >> 56);
			}
			else
			{
				output[outputIndex] = (byte)(value >> 56);
				output[outputIndex + 1] = (byte)(value >> 48);
				output[outputIndex + 2] = (byte)(value >> 40);
				output[outputIndex + 3] = (byte)(value >> 32);
				output[outputIndex + 4] = (byte)(value >> 24);
				output[outputIndex + 5] = (byte)(value >> 16);
				output[outputIndex + 6] = (byte)(value >> 8);
				output[outputIndex + 7] = (byte)value;
			}
			return output;
		}

		/// <summary>
		/// Bytes are promoted to int, so the result is always in 0..65535. For input 01 02,
		/// little-endian gives 0x0201 = 513 and big-endian gives 0x0102 = 258. The 9- to 15-bit
		/// readers use the big-endian form.
		/// </summary>
		public static int fromBytes16(byte[] input, int inputIndex, bool littleEndian)
		{
			if (littleEndian)
			{
				return input[inputIndex] | (input[inputIndex + 1] << 8);
			}
			return (input[inputIndex] << 8) | input[inputIndex + 1];
		}

		public static byte[] toBytes16(int value, bool littleEndian)
		{
			// Two-byte array, so this never returns null.
			return toBytes16(value, littleEndian, new byte[2], 0);
		}

		/// <summary>
		/// Only the low 16 bits of value are stored: 70000 (0x11170) is written big-endian as 11 70
		/// and reads back as 4464. Returns null when fewer than two bytes remain at outputIndex.
		/// </summary>
		public static byte[] toBytes16(int value, bool littleEndian, byte[] output, int outputIndex)
		{
			if (outputIndex + 1 >= output.Length)
			{
				return null;
			}
			if (littleEndian)
			{
				output[outputIndex] = (byte)value;
				output[outputIndex + 1] = (byte)(value >> 8);
			}
			else
			{
				output[outputIndex] = (byte)(value >> 8);
				output[outputIndex + 1] = (byte)value;
			}
			return output;
		}

		/// <summary>
		/// Result is in 0..16777215. The big-endian form feeds the 17- to 23-bit readers, and the
		/// 10- to 15-bit readers when the field runs into a third byte.
		/// </summary>
		public static int fromBytes24(byte[] input, int inputIndex, bool littleEndian)
		{
			if (littleEndian)
			{
				return input[inputIndex] | (input[inputIndex + 1] << 8) | (input[inputIndex + 2] << 16);
			}
			return (input[inputIndex] << 16) | (input[inputIndex + 1] << 8) | input[inputIndex + 2];
		}

		public static byte[] toBytes24(int value, bool littleEndian)
		{
			return toBytes24(value, littleEndian, new byte[3], 0);
		}

		/// <summary>
		/// Stores the low 24 bits of value; returns null without writing when outputIndex + 2 is
		/// past the end.
		/// </summary>
		public static byte[] toBytes24(int value, bool littleEndian, byte[] output, int outputIndex)
		{
			if (outputIndex + 2 >= output.Length)
			{
				return null;
			}
			if (littleEndian)
			{
				output[outputIndex] = (byte)value;
				output[outputIndex + 1] = (byte)(value >> 8);
				output[outputIndex + 2] = (byte)(value >> 16);
			}
			else
			{
				output[outputIndex] = (byte)(value >> 16);
				output[outputIndex + 1] = (byte)(value >> 8);
				output[outputIndex + 2] = (byte)value;
			}
			return output;
		}

		/// <summary>
		/// Every byte is widened before shifting, so the result is in 0..2^40-1 and never negative.
		/// There is no bounds check; tryFromBytes40 adds one.
		/// </summary>
		public static long fromBytes40(byte[] input, int inputIndex, bool littleEndian)
		{
			if (littleEndian)
			{
				return (long)input[inputIndex]
					| ((long)input[inputIndex + 1] << 8)
					| ((long)input[inputIndex + 2] << 16)
					| ((long)input[inputIndex + 3] << 24)
					| ((long)input[inputIndex + 4] << 32);
			}
			return ((long)input[inputIndex] << 32)
				| ((long)input[inputIndex + 1] << 24)
				| ((long)input[inputIndex + 2] << 16)
				| ((long)input[inputIndex + 3] << 8)
				| (long)input[inputIndex + 4];
		}

		public static byte[] toBytes40(long value, bool littleEndian)
		{
			return toBytes40(value, littleEndian, new byte[5], 0);
		}

		/// <summary>
		/// Writes the low 40 bits; bits 40 and up are dropped. Returns null without writing when
		/// fewer than five bytes remain.
		/// </summary>
		public static byte[] toBytes40(long value, bool littleEndian, byte[] output, int outputIndex)
		{
			if (outputIndex + 4 >= output.Length)
			{
				return null;
			}
			if (littleEndian)
			{
				output[outputIndex] = (byte)value;
				output[outputIndex + 1] = (byte)(value >> 8);
				output[outputIndex + 2] = (byte)(value >> 16);
				output[outputIndex + 3] = (byte)(value >> 24);
				output[outputIndex + 4] = (byte)(value >> 32);
			}
			else
			{
				output[outputIndex] = (byte)(value >> 32);
				output[outputIndex + 1] = (byte)(value >> 24);
				output[outputIndex + 2] = (byte)(value >> 16);
				output[outputIndex + 3] = (byte)(value >> 8);
				output[outputIndex + 4] = (byte)value;
			}
			return output;
		}

		/// <summary>
		/// Six bytes, each widened before shifting, so the result is never negative. There is no
		/// bounds check; tryFromBytes48 adds one.
		/// </summary>
		public static long fromBytes48(byte[] input, int inputIndex, bool littleEndian)
		{
			if (littleEndian)
			{
				return (long)input[inputIndex]
					| ((long)input[inputIndex + 1] << 8)
					| ((long)input[inputIndex + 2] << 16)
					| ((long)input[inputIndex + 3] << 24)
					| ((long)input[inputIndex + 4] << 32)
					| ((long)input[inputIndex + 5] << 40);
			}
			return ((long)input[inputIndex] << 40)
				| ((long)input[inputIndex + 1] << 32)
				| ((long)input[inputIndex + 2] << 24)
				| ((long)input[inputIndex + 3] << 16)
				| ((long)input[inputIndex + 4] << 8)
				| (long)input[inputIndex + 5];
		}

		public static byte[] toBytes48(long value, bool littleEndian)
		{
			return toBytes48(value, littleEndian, new byte[6], 0);
		}

		/// <summary>
		/// Writes the low 48 bits; returns null without writing when outputIndex + 5 is past the
		/// end.
		/// </summary>
		public static byte[] toBytes48(long value, bool littleEndian, byte[] output, int outputIndex)
		{
			if (outputIndex + 5 >= output.Length)
			{
				return null;
			}
			if (littleEndian)
			{
				output[outputIndex] = (byte)value;
				output[outputIndex + 1] = (byte)(value >> 8);
				output[outputIndex + 2] = (byte)(value >> 16);
				output[outputIndex + 3] = (byte)(value >> 24);
				output[outputIndex + 4] = (byte)(value >> 32);
				output[outputIndex + 5] = (byte)(value >> 40);
			}
			else
			{
				output[outputIndex] = (byte)(value >> 40);
				output[outputIndex + 1] = (byte)(value >> 32);
				output[outputIndex + 2] = (byte)(value >> 24);
				output[outputIndex + 3] = (byte)(value >> 16);
				output[outputIndex + 4] = (byte)(value >> 8);
				output[outputIndex + 5] = (byte)value;
			}
			return output;
		}

		/// <summary>
		/// Seven bytes, each widened before shifting, so the top value is 2^56-1 and never
		/// negative. There is no bounds check; tryFromBytes56 adds one.
		/// </summary>
		public static long fromBytes56(byte[] input, int inputIndex, bool littleEndian)
		{
			if (littleEndian)
			{
				return (long)input[inputIndex]
					| ((long)input[inputIndex + 1] << 8)
					| ((long)input[inputIndex + 2] << 16)
					| ((long)input[inputIndex + 3] << 24)
					| ((long)input[inputIndex + 4] << 32)
					| ((long)input[inputIndex + 5] << 40)
					| ((long)input[inputIndex + 6] << 48);
			}
			return ((long)input[inputIndex] << 48)
				| ((long)input[inputIndex + 1] << 40)
				| ((long)input[inputIndex + 2] << 32)
				| ((long)input[inputIndex + 3] << 24)
				| ((long)input[inputIndex + 4] << 16)
				| ((long)input[inputIndex + 5] << 8)
				| (long)input[inputIndex + 6];
		}

		public static byte[] toBytes56(long value, bool littleEndian)
		{
			return toBytes56(value, littleEndian, new byte[7], 0);
		}

		/// <summary>
		/// Writes the low 56 bits; returns null without writing when outputIndex + 6 is past the
		/// end.
		/// </summary>
		public static byte[] toBytes56(long value, bool littleEndian, byte[] output, int outputIndex)
		{
			if (outputIndex + 6 >= output.Length)
			{
				return null;
			}
			if (littleEndian)
			{
				output[outputIndex] = (byte)value;
				output[outputIndex + 1] = (byte)(value >> 8);
				output[outputIndex + 2] = (byte)(value >> 16);
				output[outputIndex + 3] = (byte)(value >> 24);
				output[outputIndex + 4] = (byte)(value >> 32);
				output[outputIndex + 5] = (byte)(value >> 40);
				output[outputIndex + 6] = (byte)(value >> 48);
			}
			else
			{
				output[outputIndex] = (byte)(value >> 48);
				output[outputIndex + 1] = (byte)(value >> 40);
				output[outputIndex + 2] = (byte)(value >> 32);
				output[outputIndex + 3] = (byte)(value >> 24);
				output[outputIndex + 4] = (byte)(value >> 16);
				output[outputIndex + 5] = (byte)(value >> 8);
				output[outputIndex + 6] = (byte)value;
			}
			return output;
		}

		/// <summary>
		/// Pads on the right, because padLeft ends up false through the IntegerHolder overload. The
		/// padding count is discarded.
		/// </summary>
		public static byte[] bitStringToBytes(string bitString)
		{
			IntegerHolder numberOfUnusedBits = new IntegerHolder(0);
			return bitStringToBytes(bitString, numberOfUnusedBits);
		}

		/// <summary>
		/// The count of padding bits is thrown away; use the full overload to learn how many were
		/// added.
		/// </summary>
		public static byte[] bitStringToBytes(string bitString, bool padLeft)
		{
			IntegerHolder numberOfUnusedBits = new IntegerHolder(0);
			return bitStringToBytes(bitString, padLeft, numberOfUnusedBits);
		}

		public static byte[] bitStringToBytes(string bitString, IntegerHolder numberOfUnusedBits)
		{
			return bitStringToBytes(bitString, false, numberOfUnusedBits);
		}

		/// <summary>
		/// Pads the string with '0' up to a multiple of 8 and packs each group of 8 characters into
		/// one byte, first character highest. The pad count is reported through numberOfUnusedBits.
		/// For "10110" the remainder is 5, so 3 bits are padded. Right padding gives "10110000" =
		/// 176, and left padding gives "00010110" = 22. A null bitString fails on Length.
		/// </summary>
		public static byte[] bitStringToBytes(string bitString, bool padLeft, IntegerHolder numberOfUnusedBits)
		{
			int remainder = bitString.Length % 8;
			// Reset first so a reused holder never keeps a count from an earlier call when no
			// padding is needed.
			numberOfUnusedBits.setValue(0);
			if (remainder > 0)
			{
				numberOfUnusedBits.setValue(8 - remainder);
				for (int i = 0; i < numberOfUnusedBits.getValue(); i++)
				{
					// Left padding keeps the numeric value of the bits; right padding keeps the
					// leading bits at the top of the first byte.
					bitString = padLeft ? "0" + bitString : bitString + "0";
				}
			}

			// After padding the length is an exact multiple of 8. An empty string therefore gives
			// an empty array and a count of 0.
			byte[] bytes = new byte[bitString.Length / 8];
			int position = 0;
			for (int i = 0; i < bytes.Length; i++)
			{
				int value = 0;
				for (int bit = 0; bit < 8; bit++)
				{
					// Any character other than '0' is taken as a 1 bit; the string is not
					// otherwise checked.
					if (bitString[position + bit] != '0')
					{
						// 0x80 >> bit maps character 0 of the group to the most significant bit
						// and character 7 to the least.
						value |= 0x80 >> bit;
					}
				}
				bytes[i] = (byte)value;
				position += 8;
			}
			return bytes;
		}

		public static string bytesToBitString(byte[] bytes)
		{
			// Converts the whole array with nothing trimmed.
			return bytesToBitString(bytes, 0, bytes.Length);
		}

		public static string bytesToBitString(byte[] bytes, int offset, int length)
		{
			return bytesToBitString(bytes, offset, length, 0);
		}

		public static string bytesToBitString(byte[] bytes, int offset, int length, int numberOfUnusedBits)
		{
			return bytesToBitString(bytes, offset, length, numberOfUnusedBits, false);
		}

		/// <summary>
		/// Emits eight characters per byte, most significant bit first, then drops
		/// numberOfUnusedBits characters. They come off the end by default, or off the front when
		/// trimLeft is set, which undoes the right or left padding of bitStringToBytes. Byte 0xB0
		/// with 3 unused bits gives "10110". A count that is negative or larger than the built
		/// string makes Substring throw.
		/// </summary>
		public static string bytesToBitString(byte[] bytes, int offset, int length, int numberOfUnusedBits, bool trimLeft)
		{
			string bitString = "";
			for (int i = offset; i < offset + length; i++)
			{
				int value = bytes[i];
				// mask steps 0x80, 0x40, ... 0x01, so each byte's bits are written high to low.
				for (int mask = 0x80; mask > 0; mask >>= 1)
				{
					bitString += (value & mask) == mask ? "1" : "0";
				}
			}
			if (trimLeft)
			{
				return bitString.Substring(numberOfUnusedBits, bitString.Length - numberOfUnusedBits);
			}
			return bitString.Substring(0, bitString.Length - numberOfUnusedBits);
		}

		public static void deinterleave(byte[] inputFrame, byte[] outputFrame)
		{
			// Splits the whole input array starting at 0; outputFrame must be at least as long as
			// inputFrame.
			deinterleave(inputFrame, outputFrame, 0, inputFrame.Length, false);
		}

		public static void deinterleave(byte[] inputFrame, byte[] outputFrame, int start, int length)
		{
			deinterleave(inputFrame, outputFrame, start, length, false);
		}

		/// <summary>
		/// Takes length bytes of alternating pairs from inputFrame at start and writes them into
		/// the same range of outputFrame. The even-position bytes go to one half and the
		/// odd-position bytes to the other. For start 0 and length 6, a0 b0 a1 b1 a2 b2 becomes a0
		/// a1 a2 b0 b1 b2, or b0 b1 b2 a0 a1 a2 when reversePlanes is set.
		/// </summary>
		public static void deinterleave(byte[] inputFrame, byte[] outputFrame, int start, int length, bool reversePlanes)
		{
			int end = start + length;
			int planeLength = length / 2;
			// Only the output bound is checked; inputFrame must also hold start + length bytes. On
			// failure the method logs and returns without writing anything.
			if (end > outputFrame.Length)
			{
				Log.error("start + length greater than outputFrame length");
				return;
			}

			int firstIndex = reversePlanes ? start + planeLength : start;
			int secondIndex = reversePlanes ? start : start + planeLength;
			// Each pass consumes one pair, so planeLength = length / 2 bytes land in each half.
			for (int i = start; i < end; i += 2)
			{
				outputFrame[firstIndex++] = inputFrame[i];
				outputFrame[secondIndex++] = inputFrame[i + 1];
			}
		}

		public static void deinterleaveTransform(byte[] inputFrame, byte[] outputFrame, int width, int height, int stride, int rotation)
		{
			deinterleaveTransform(inputFrame, outputFrame, width, height, stride, rotation, 0, false);
		}

		public static void deinterleaveTransform(byte[] inputFrame, byte[] outputFrame, int width, int height, int stride, int rotation, int start)
		{
			deinterleaveTransform(inputFrame, outputFrame, width, height, stride, rotation, start, false);
		}

		/// <summary>
		/// Deinterleaves a frame of width pairs per row, height rows, with stride - width padding
		/// bytes between rows. The reading order is chosen by rotation. Each plane gets width *
		/// height bytes, written into outputFrame from start, with the two planes laid out as in
		/// deinterleave. Rotation values other than 90, 180 and 270, including 0, fall back to a
		/// plain deinterleave that ignores padding.
		/// </summary>
		public static void deinterleaveTransform(byte[] inputFrame, byte[] outputFrame, int width, int height, int stride, int rotation, int start, bool reversePlanes)
		{
			int planeLength = width * height;
			int length = planeLength * 2;
			int padding = stride - width;
			if (start + length > outputFrame.Length)
			{
				Log.error("start + length greater than outputFrame length");
				return;
			}

			int firstIndex = reversePlanes ? start + planeLength : start;
			int secondIndex = reversePlanes ? start : start + planeLength;

			// There is one more entry than there are rows. rowStarts[0] is start, and each later
			// entry r is one past the last pixel byte of row r - 1, counting the padding of the
			// rows before it. With zero padding, entry r is also the start of row r.
			int rowCount = height + 1;
			int[] rowStarts = new int[rowCount];
			int rowLength = width * 2;
			for (int row = 0; row < rowCount; row++)
			{
				rowStarts[row] = rowLength * row + start;
				if (row > 1)
				{
					rowStarts[row] += padding * (row - 1);
				}
			}

			// Takes the rightmost pair of every row from top to bottom, then the next pair to the
			// left, and so on. For width 2, height 2 and no padding, input a00 b00 a01 b01 a10 b10
			// a11 b11 gives plane a01 a11 a00 a10.
			if (rotation == 270)
			{
				for (int column = 1; column <= rowLength; column += 2)
				{
					for (int row = 1; row < rowCount; row++)
					{
						outputFrame[firstIndex++] = inputFrame[rowStarts[row] - (column + 1)];
						outputFrame[secondIndex++] = inputFrame[rowStarts[row] - column];
					}
				}
			}
			else if (rotation == 90)
			{
				// Takes the leftmost pair of every row from bottom to top, then moves right. The
				// same 2x2 input gives plane a10 a00 a11 a01.
				for (int column = 0; column < rowLength; column += 2)
				{
					for (int row = rowCount - 2; row >= 0; row--)
					{
						outputFrame[firstIndex++] = inputFrame[rowStarts[row] + column];
						outputFrame[secondIndex++] = inputFrame[rowStarts[row] + (column + 1)];
					}
				}
			}
			else if (rotation == 180)
			{
				// Walks all length bytes backwards pair by pair, without regard to rows. The 2x2
				// input gives plane a11 a10 a01 a00.
				for (int i = start + length - 1; i >= start; i -= 2)
				{
					outputFrame[firstIndex++] = inputFrame[i - 1];
					outputFrame[secondIndex++] = inputFrame[i];
				}
			}
			else
			{
				deinterleave(inputFrame, outputFrame, start, length, reversePlanes);
			}
		}

		public static void interleave(byte[] inputFrame, byte[] outputFrame)
		{
			// Interleaves the whole array, taking its first half as the first plane.
			interleave(inputFrame, outputFrame, 0, inputFrame.Length, false);
		}

		public static void interleave(byte[] inputFrame, byte[] outputFrame, int start, int length)
		{
			interleave(inputFrame, outputFrame, start, length, false);
		}

		/// <summary>
		/// Reads two planes of planeLength bytes from inputFrame, the first at start and the second
		/// right after it, or swapped when reversePlanes is set. It writes them as alternating
		/// pairs. a0 a1 a2 b0 b1 b2 with length 6 becomes a0 b0 a1 b1 a2 b2.
		/// </summary>
		public static void interleave(byte[] inputFrame, byte[] outputFrame, int start, int length, bool reversePlanes)
		{
			int end = start + length;
			int planeLength = length / 2;
			if (end > outputFrame.Length)
			{
				Log.error("start + length greater than outputFrame length");
				return;
			}

			int firstStart = reversePlanes ? start + planeLength : start;
			int secondStart = reversePlanes ? start : start + planeLength;
			// Writing always begins at outputFrame index 0; start only offsets where the two
			// planes are read.
			int outputIndex = 0;
			for (int i = 0; i < planeLength; i++)
			{
				outputFrame[outputIndex++] = inputFrame[firstStart + i];
				outputFrame[outputIndex++] = inputFrame[secondStart + i];
			}
		}

		public static void interleaveTransform(byte[] inputFrame, byte[] outputFrame, int width, int height, int stride, int rotation)
		{
			interleaveTransform(inputFrame, outputFrame, width, height, stride, rotation, 0, false);
		}

		public static void interleaveTransform(byte[] inputFrame, byte[] outputFrame, int width, int height, int stride, int rotation, int start)
		{
			interleaveTransform(inputFrame, outputFrame, width, height, stride, rotation, start, false);
		}

		/// <summary>
		/// Builds one interleaved frame from two planes of width by height pixels, visiting pixels
		/// in the order the rotation selects. Output is written from index 0, one byte from the
		/// first plane then one from the second for each pixel. Rotation values other than 90, 180
		/// and 270 call interleave over both planes.
		/// </summary>
		public static void interleaveTransform(byte[] inputFrame, byte[] outputFrame, int width, int height, int stride, int rotation, int start, bool reversePlanes)
		{
			// With stride 0 or less the rows are tightly packed and padding is 0. Otherwise each
			// plane takes stride * height bytes, and each row is followed by stride - width
			// padding bytes.
			int planeLength = stride <= 0 ? width * height : stride * height;
			int length = width * height * 2;
			int padding = stride <= 0 ? 0 : stride - width;
			if (start + length > outputFrame.Length)
			{
				Log.error("start + length greater than outputFrame length");
				return;
			}

			int firstStart = reversePlanes ? start + planeLength : start;
			int secondStart = reversePlanes ? start : start + planeLength;

			int rowCount = height + 1;
			int[] rowStarts = new int[rowCount];
			int rowLength = width;
			// Entry r, for r of 1 or more, is one past the last pixel of row r - 1 within a plane;
			// entry 0 is start - padding. With start 0 and no padding on a 2x2 plane the entries
			// are 0, 2 and 4.
			for (int row = 0; row < rowCount; row++)
			{
				rowStarts[row] = rowLength * row + start + padding * (row - 1);
			}

			int outputIndex = 0;
			if (rotation == 270)
			{
				// Visits the last pixel of each row from top to bottom, then the pixel to its
				// left. With start 0 and 2x2 planes this gives a01 b01 a11 b11 a00 b00 a10 b10.
				for (int column = 1; column <= rowLength; column++)
				{
					for (int row = 1; row < rowCount; row++)
					{
						outputFrame[outputIndex++] = inputFrame[firstStart + rowStarts[row] - column];
						outputFrame[outputIndex++] = inputFrame[secondStart + rowStarts[row] - column];
					}
				}
			}
			else if (rotation == 90)
			{
				// Adding padding to an entry gives the start of that row. Columns go left to right
				// and rows bottom to top, so the 2x2 case gives a10 b10 a00 b00 a11 b11 a01 b01.
				for (int column = 0; column < rowLength; column++)
				{
					for (int row = rowCount - 2; row >= 0; row--)
					{
						outputFrame[outputIndex++] = inputFrame[firstStart + rowStarts[row] + column + padding];
						outputFrame[outputIndex++] = inputFrame[secondStart + rowStarts[row] + column + padding];
					}
				}
			}
			else if (rotation == 180)
			{
				// Walks each plane's planeLength bytes from last to first, pairing the two planes
				// byte by byte.
				for (int i = planeLength - 1; i >= 0; i--)
				{
					outputFrame[outputIndex++] = inputFrame[firstStart + i];
					outputFrame[outputIndex++] = inputFrame[secondStart + i];
				}
			}
			else
			{
				interleave(inputFrame, outputFrame, start, planeLength * 2, reversePlanes);
			}
		}

		public static void transform(byte[] inputFrame, byte[] outputFrame, int width, int height, int stride, int rotation)
		{
			// Input and output both start at 0, with one byte per pixel.
			transform(inputFrame, outputFrame, width, height, stride, rotation, 0, 0);
		}

		public static void transform(byte[] inputFrame, byte[] outputFrame, int width, int height, int stride, int rotation, int start)
		{
			// Uses the same offset for reading and writing.
			transform(inputFrame, outputFrame, width, height, stride, rotation, start, start);
		}

		public static void transform(byte[] inputFrame, byte[] outputFrame, int width, int height, int stride, int rotation, int inputStart, int outputStart)
		{
			// One byte per pixel.
			transform(inputFrame, outputFrame, width, height, stride, rotation, inputStart, outputStart, 1);
		}

		/// <summary>
		/// Copies a single plane of width by height pixels, each chunkLength bytes long, in the
		/// order the rotation selects. Pixel bytes are kept together and in their own order. Input
		/// rows are stride * chunkLength bytes apart when stride is positive; output rows have no
		/// padding.
		/// </summary>
		public static void transform(byte[] inputFrame, byte[] outputFrame, int width, int height, int stride, int rotation, int inputStart, int outputStart, int chunkLength)
		{
			int outputLength = width * height * chunkLength;
			int inputLength = stride <= 0 ? outputLength : stride * height * chunkLength;
			// An outputStart of zero or less makes the rotated paths write from inputStart
			// instead. The plain copies below still use outputStart itself.
			int outputIndex = outputStart <= 0 ? inputStart : outputStart;
			int padding = stride <= 0 ? 0 : (stride - width) * chunkLength;
			// Only the output range is checked; on failure the method logs and returns without
			// writing.
			if (outputStart + outputLength > outputFrame.Length)
			{
				Log.error("otuputStart + calculated output plane length is greater than outputFrame length");
				return;
			}

			int rowCount = height + 1;
			int[] rowStarts = new int[rowCount];
			int rowLength = width * chunkLength;
			// Entry r, for r of 1 or more, is one past the last pixel byte of row r - 1 in the
			// input; entry 0 is inputStart - padding. Adding padding to an entry gives the start
			// of that row.
			for (int row = 0; row < rowCount; row++)
			{
				rowStarts[row] = rowLength * row + inputStart + padding * (row - 1);
			}

			if (rotation == 270)
			{
				// column counts from the right end of each row, one pixel at a time. k runs down
				// so the pixel's bytes come out first to last. For a 2x2 frame, chunk 1 and no
				// padding, p00 p01 p10 p11 becomes p01 p11 p00 p10.
				for (int column = 1; column <= rowLength; column += chunkLength)
				{
					for (int row = 1; row < rowCount; row++)
					{
						for (int k = chunkLength - 1; k >= 0; k--)
						{
							outputFrame[outputIndex++] = inputFrame[rowStarts[row] - column - k];
						}
					}
				}
			}
			else if (rotation == 90)
			{
				// Columns go left to right and rows bottom to top: the same 2x2 frame becomes p10
				// p00 p11 p01.
				for (int column = 0; column < rowLength; column += chunkLength)
				{
					for (int row = rowCount - 2; row >= 0; row--)
					{
						for (int k = 0; k < chunkLength; k++)
						{
							outputFrame[outputIndex++] = inputFrame[rowStarts[row] + padding + column + k];
						}
					}
				}
			}
			else if (rotation == 180)
			{
				// Starts at the last pixel byte of the last row, skipping that row's padding, and
				// copies pixels backwards. copiedInRow counts bytes so the padding of each earlier
				// row can be skipped. For width 2, stride 3, height 2 and chunk 1, input p00 p01 x
				// p10 p11 x gives p11 p10 p01 p00.
				int copiedInRow = 0;
				for (int i = inputStart + inputLength - padding - 1; i >= inputStart; i -= chunkLength)
				{
					// At each row boundary the adjustment below, plus the loop's own step of
					// chunkLength, moves i back by exactly padding bytes. That lands i on the
					// previous row's last pixel byte. In the example, i goes from 2 to 1.
					if (padding != 0 && copiedInRow != 0 && copiedInRow % rowLength == 0)
					{
						i -= padding - chunkLength;
						copiedInRow = 0;
						continue;
					}
					for (int k = chunkLength - 1; k >= 0; k--)
					{
						outputFrame[outputIndex++] = inputFrame[i - k];
						copiedInRow++;
					}
				}
			}
			else if (padding == 0)
			{
				// With no padding the frame is one block of inputLength bytes, copied unchanged.
				Array.Copy(inputFrame, inputStart, outputFrame, outputStart, inputLength);
			}
			else
			{
				// Copies width * chunkLength bytes per row, dropping the padding so output rows
				// are packed together.
				for (int row = 0; row < height; row++)
				{
					Array.Copy(inputFrame, inputStart + stride * chunkLength * row, outputFrame, outputStart + width * chunkLength * row, width * chunkLength);
				}
			}
		}

		/// <summary>
		/// Writes the low bitCount bits of value as a big-endian field starting bitOffset bits
		/// below the top of output[outputIndex]. Bits around the field in the bytes it touches are
		/// kept. For bitCount 10 and bitOffset 3, it touches two bytes, and the field fills bits 3
		/// to 12 counted from the top of that 16-bit span.
		/// </summary>
		private static byte[] toBytes(int value, int bitOffset, bool littleEndian, byte[] output, int outputIndex, int bitCount)
		{
			// Whole bytes in the offset become an index step: offset 11 becomes outputIndex + 1
			// with offset 3.
			if (bitOffset >= 8)
			{
				return toBytes(value, bitOffset % 8, littleEndian, output, outputIndex + bitOffset / 8, bitCount);
			}

			// totalBits is the span rounded up to whole bytes: 10 + 3 = 13 becomes 16, so
			// byteCount is 2.
			int totalBits = roundUp(bitCount + bitOffset, 8);
			int byteCount = totalBits / 8;
			if (outputIndex + byteCount > output.Length)
			{
				throw new Exception(string.Format("Output data is not large enough to write {0} bits.", bitCount));
			}
			// Only big-endian bit packing is done; a true littleEndian flag always ends in this
			// exception.
			if (littleEndian)
			{
				throw new Exception("Little-endian bit-level serialization is not supported.");
			}

			// Shifts the field so its lowest bit sits just below the field's end in the span: 16 -
			// 10 - 3 = 3 in the example.
			int shiftedValue = value << (totalBits - bitCount - bitOffset);
			// bitCount must be between 1 and 24, or the table lookup throws.
			int[] masks = bitmasks[bitCount - 1];
			for (int i = 0; i < byteCount; i++)
			{
				// Byte i takes the bits of shiftedValue at 8 * (byteCount - 1 - i) and up.
				// ~keepMask admits only the field's positions, so value bits outside them are
				// dropped and the rest of the byte is preserved.
				int keepMask = (masks[i] >> bitOffset) & 0xFF;
				int shift = totalBits - 8 * (i + 1);
				output[outputIndex] = (byte)((output[outputIndex] & keepMask) | ((shiftedValue >> shift) & ~keepMask & 0xFF));
				outputIndex++;
			}
			return output;
		}

		/// <summary>
		/// Rounds value up to the next multiple, returning it unchanged when it already is one: 13
		/// gives 16, and 16 stays 16.
		/// </summary>
		private static int roundUp(int value, int multiple)
		{
			if (multiple == 0)
			{
				return value;
			}
			// A multiple of -1 forces a zero remainder, so value comes back unchanged, as it does
			// for 0 above.
			int remainder = multiple == -1 ? 0 : value % multiple;
			if (remainder == 0)
			{
				return value;
			}
			return value + multiple - remainder;
		}

		public static byte[] toBytes1(bool value, int bitOffset)
		{
			// Uses a one-byte array, so offsets 0 to 7 fit.
			return toBytes1(value, bitOffset, new byte[1], 0);
		}

		public static byte[] toBytes1(bool value, int bitOffset, byte[] output, int outputIndex)
		{
			// true is written as 1 and false as 0.
			return toBytes(value ? 1 : 0, bitOffset, false, output, outputIndex, 1);
		}

		public static byte[] toBytes2(int value, int bitOffset)
		{
			// Uses a one-byte array, so bitOffset + 2 must not exceed 8, or toBytes throws.
			return toBytes2(value, bitOffset, new byte[1], 0);
		}

		public static byte[] toBytes2(int value, int bitOffset, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, false, output, outputIndex, 2);
		}

		public static byte[] toBytes3(int value, int bitOffset)
		{
			// Uses a one-byte array; bitOffset 6 needs 9 bits and would throw. The same limit of
			// offset plus width at most 8 holds for toBytes4 to toBytes7.
			return toBytes3(value, bitOffset, new byte[1], 0);
		}

		public static byte[] toBytes3(int value, int bitOffset, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, false, output, outputIndex, 3);
		}

		public static byte[] toBytes4(int value, int bitOffset)
		{
			return toBytes4(value, bitOffset, new byte[1], 0);
		}

		public static byte[] toBytes4(int value, int bitOffset, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, false, output, outputIndex, 4);
		}

		public static byte[] toBytes5(int value, int bitOffset)
		{
			return toBytes5(value, bitOffset, new byte[1], 0);
		}

		public static byte[] toBytes5(int value, int bitOffset, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, false, output, outputIndex, 5);
		}

		public static byte[] toBytes6(int value, int bitOffset)
		{
			return toBytes6(value, bitOffset, new byte[1], 0);
		}

		public static byte[] toBytes6(int value, int bitOffset, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, false, output, outputIndex, 6);
		}

		public static byte[] toBytes7(int value, int bitOffset)
		{
			return toBytes7(value, bitOffset, new byte[1], 0);
		}

		public static byte[] toBytes7(int value, int bitOffset, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, false, output, outputIndex, 7);
		}

		/// <summary>
		/// Writes the low 8 bits of value into a fresh single byte.
		/// </summary>
		public static byte[] toBytes8(int value)
		{
			return toBytes8(value, new byte[1], 0);
		}

		/// <summary>
		/// Stores value's low 8 bits at outputIndex without bit offset or masking, throwing when
		/// outputIndex is past the end.
		/// </summary>
		public static byte[] toBytes8(int value, byte[] output, int outputIndex)
		{
			if (outputIndex >= output.Length)
			{
				throw new Exception("Output data is not large enough to write 8 bits.");
			}
			output[outputIndex] = (byte)value;
			return output;
		}

		/// <summary>
		/// Nine bits plus an offset of at most 7 fit in 16 bits, so two bytes are always enough. A
		/// littleEndian value of true throws in toBytes.
		/// </summary>
		public static byte[] toBytes9(int value, int bitOffset, bool littleEndian)
		{
			return toBytes9(value, bitOffset, littleEndian, new byte[2], 0);
		}

		public static byte[] toBytes9(int value, int bitOffset, bool littleEndian, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, littleEndian, output, outputIndex, 9);
		}

		public static byte[] toBytes10(int value, int bitOffset, bool littleEndian)
		{
			// Ten bits fit in two bytes only up to offset 6; at 7 they span 17 bits, so three
			// bytes are allocated.
			return toBytes10(value, bitOffset, littleEndian, new byte[bitOffset >= 7 ? 3 : 2], 0);
		}

		public static byte[] toBytes10(int value, int bitOffset, bool littleEndian, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, littleEndian, output, outputIndex, 10);
		}

		public static byte[] toBytes11(int value, int bitOffset, bool littleEndian)
		{
			// Eleven bits need a third byte from offset 6 upward.
			return toBytes11(value, bitOffset, littleEndian, new byte[bitOffset >= 6 ? 3 : 2], 0);
		}

		public static byte[] toBytes11(int value, int bitOffset, bool littleEndian, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, littleEndian, output, outputIndex, 11);
		}

		public static byte[] toBytes12(int value, int bitOffset, bool littleEndian)
		{
			// Twelve bits need a third byte from offset 5 upward.
			return toBytes12(value, bitOffset, littleEndian, new byte[bitOffset >= 5 ? 3 : 2], 0);
		}

		public static byte[] toBytes12(int value, int bitOffset, bool littleEndian, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, littleEndian, output, outputIndex, 12);
		}

		public static byte[] toBytes13(int value, int bitOffset, bool littleEndian)
		{
			// Thirteen bits need a third byte from offset 4 upward.
			return toBytes13(value, bitOffset, littleEndian, new byte[bitOffset >= 4 ? 3 : 2], 0);
		}

		public static byte[] toBytes13(int value, int bitOffset, bool littleEndian, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, littleEndian, output, outputIndex, 13);
		}

		public static byte[] toBytes14(int value, int bitOffset, bool littleEndian)
		{
			// Fourteen bits need a third byte from offset 3 upward.
			return toBytes14(value, bitOffset, littleEndian, new byte[bitOffset >= 3 ? 3 : 2], 0);
		}

		public static byte[] toBytes14(int value, int bitOffset, bool littleEndian, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, littleEndian, output, outputIndex, 14);
		}

		public static byte[] toBytes15(int value, int bitOffset, bool littleEndian)
		{
			// Fifteen bits need a third byte from offset 2 upward.
			return toBytes15(value, bitOffset, littleEndian, new byte[bitOffset >= 2 ? 3 : 2], 0);
		}

		public static byte[] toBytes15(int value, int bitOffset, bool littleEndian, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, littleEndian, output, outputIndex, 15);
		}

		public static byte[] toBytes17(int value, int bitOffset, bool littleEndian)
		{
			// Seventeen bits plus an offset of at most 7 fit in 24 bits, so three bytes are always
			// enough.
			return toBytes17(value, bitOffset, littleEndian, new byte[3], 0);
		}

		public static byte[] toBytes17(int value, int bitOffset, bool littleEndian, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, littleEndian, output, outputIndex, 17);
		}

		public static byte[] toBytes18(int value, int bitOffset, bool littleEndian)
		{
			// Eighteen bits need a fourth byte at offset 7, since 18 + 7 = 25.
			return toBytes18(value, bitOffset, littleEndian, new byte[bitOffset >= 7 ? 4 : 3], 0);
		}

		public static byte[] toBytes18(int value, int bitOffset, bool littleEndian, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, littleEndian, output, outputIndex, 18);
		}

		public static byte[] toBytes19(int value, int bitOffset, bool littleEndian)
		{
			// Nineteen bits need a fourth byte from offset 6 upward.
			return toBytes19(value, bitOffset, littleEndian, new byte[bitOffset >= 6 ? 4 : 3], 0);
		}

		public static byte[] toBytes19(int value, int bitOffset, bool littleEndian, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, littleEndian, output, outputIndex, 19);
		}

		public static byte[] toBytes20(int value, int bitOffset, bool littleEndian)
		{
			// Twenty bits need a fourth byte from offset 5 upward.
			return toBytes20(value, bitOffset, littleEndian, new byte[bitOffset >= 5 ? 4 : 3], 0);
		}

		public static byte[] toBytes20(int value, int bitOffset, bool littleEndian, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, littleEndian, output, outputIndex, 20);
		}

		public static byte[] toBytes21(int value, int bitOffset, bool littleEndian)
		{
			// Twenty-one bits need a fourth byte from offset 4 upward.
			return toBytes21(value, bitOffset, littleEndian, new byte[bitOffset >= 4 ? 4 : 3], 0);
		}

		public static byte[] toBytes21(int value, int bitOffset, bool littleEndian, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, littleEndian, output, outputIndex, 21);
		}

		public static byte[] toBytes22(int value, int bitOffset, bool littleEndian)
		{
			// Twenty-two bits need a fourth byte from offset 3 upward.
			return toBytes22(value, bitOffset, littleEndian, new byte[bitOffset >= 3 ? 4 : 3], 0);
		}

		public static byte[] toBytes22(int value, int bitOffset, bool littleEndian, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, false, output, outputIndex, 22);
		}

		public static byte[] toBytes23(int value, int bitOffset, bool littleEndian)
		{
			// Twenty-three bits need a fourth byte from offset 2 upward.
			return toBytes23(value, bitOffset, littleEndian, new byte[bitOffset >= 2 ? 4 : 3], 0);
		}

		public static byte[] toBytes23(int value, int bitOffset, bool littleEndian, byte[] output, int outputIndex)
		{
			return toBytes(value, bitOffset, littleEndian, output, outputIndex, 23);
		}

		/// <summary>
		/// Returns the byte as 0..255 with no bounds check; the other bit readers all build on this
		/// or on the big-endian multi-byte readers.
		/// </summary>
		public static int fromBytes8(byte[] input, int inputIndex)
		{
			return input[inputIndex];
		}

		/// <summary>
		/// bitOffset 0 is the most significant bit. For byte 0xB4 (10110100), offset 2 gives 1.
		/// </summary>
		public static bool fromBytes1(byte[] input, int inputIndex, int bitOffset)
		{
			return ((fromBytes8(input, inputIndex) >> (7 - bitOffset)) & 1) == 1;
		}

		public static int fromBytes2(byte[] input, int inputIndex, int bitOffset)
		{
			// The sub-byte readers read only one byte, so offset plus width must not exceed 8 for
			// the shift to stay non-negative.
			return (fromBytes8(input, inputIndex) >> (6 - bitOffset)) & 3;
		}

		public static int fromBytes3(byte[] input, int inputIndex, int bitOffset)
		{
			// For 0xB4 and offset 2, 180 >> 3 = 22, and 22 & 7 = 6: the bits 1, 1, 0 at positions
			// 2 to 4.
			return (fromBytes8(input, inputIndex) >> (5 - bitOffset)) & 7;
		}

		public static int fromBytes4(byte[] input, int inputIndex, int bitOffset)
		{
			return (fromBytes8(input, inputIndex) >> (4 - bitOffset)) & 15;
		}

		public static int fromBytes5(byte[] input, int inputIndex, int bitOffset)
		{
			return (fromBytes8(input, inputIndex) >> (3 - bitOffset)) & 31;
		}

		public static int fromBytes6(byte[] input, int inputIndex, int bitOffset)
		{
			return (fromBytes8(input, inputIndex) >> (2 - bitOffset)) & 63;
		}

		public static int fromBytes7(byte[] input, int inputIndex, int bitOffset)
		{
			return (fromBytes8(input, inputIndex) >> (1 - bitOffset)) & 127;
		}

		/// <summary>
		/// Reads 16 bits big-endian and shifts by 16 - 9 - bitOffset. Offsets 0 to 7 all fit in two
		/// bytes.
		/// </summary>
		public static int fromBytes9(byte[] input, int inputIndex, int bitOffset)
		{
			if (inputIndex + 1 >= input.Length)
			{
				throw new Exception("Input data is not large enough to read 9 bits.");
			}
			return (fromBytes16(input, inputIndex, false) >> (7 - bitOffset)) & 511;
		}

		/// <summary>
		/// The shift is always span - 10 - bitOffset: 14 - bitOffset for a 24-bit read and 6 -
		/// bitOffset for a 16-bit read. At offset 7 the field reaches a third byte. If that byte is
		/// missing, the method throws rather than falling back to two bytes.
		/// </summary>
		public static int fromBytes10(byte[] input, int inputIndex, int bitOffset)
		{
			if (bitOffset >= 7)
			{
				if (inputIndex + 2 < input.Length)
				{
					return (fromBytes24(input, inputIndex, false) >> (14 - bitOffset)) & 1023;
				}
			}
			else if (inputIndex + 1 < input.Length)
			{
				return (fromBytes16(input, inputIndex, false) >> (6 - bitOffset)) & 1023;
			}
			throw new Exception("Input data is not large enough to read 10 bits.");
		}

		/// <summary>
		/// Same scheme as fromBytes10; a third byte is needed from offset 6.
		/// </summary>
		public static int fromBytes11(byte[] input, int inputIndex, int bitOffset)
		{
			if (bitOffset >= 6)
			{
				if (inputIndex + 2 < input.Length)
				{
					return (fromBytes24(input, inputIndex, false) >> (13 - bitOffset)) & 2047;
				}
			}
			else if (inputIndex + 1 < input.Length)
			{
				return (fromBytes16(input, inputIndex, false) >> (5 - bitOffset)) & 2047;
			}
			throw new Exception("Input data is not large enough to read 11 bits.");
		}

		/// <summary>
		/// Same scheme; a third byte is needed from offset 5.
		/// </summary>
		public static int fromBytes12(byte[] input, int inputIndex, int bitOffset)
		{
			if (bitOffset >= 5)
			{
				if (inputIndex + 2 < input.Length)
				{
					return (fromBytes24(input, inputIndex, false) >> (12 - bitOffset)) & 4095;
				}
			}
			else if (inputIndex + 1 < input.Length)
			{
				return (fromBytes16(input, inputIndex, false) >> (4 - bitOffset)) & 4095;
			}
			throw new Exception("Input data is not large enough to read 12 bits.");
		}

		/// <summary>
		/// Same scheme; a third byte is needed from offset 4.
		/// </summary>
		public static int fromBytes13(byte[] input, int inputIndex, int bitOffset)
		{
			if (bitOffset >= 4)
			{
				if (inputIndex + 2 < input.Length)
				{
					return (fromBytes24(input, inputIndex, false) >> (11 - bitOffset)) & 8191;
				}
			}
			else if (inputIndex + 1 < input.Length)
			{
				return (fromBytes16(input, inputIndex, false) >> (3 - bitOffset)) & 8191;
			}
			throw new Exception("Input data is not large enough to read 13 bits.");
		}

		/// <summary>
		/// Same scheme; a third byte is needed from offset 3.
		/// </summary>
		public static int fromBytes14(byte[] input, int inputIndex, int bitOffset)
		{
			if (bitOffset >= 3)
			{
				if (inputIndex + 2 < input.Length)
				{
					return (fromBytes24(input, inputIndex, false) >> (10 - bitOffset)) & 16383;
				}
			}
			else if (inputIndex + 1 < input.Length)
			{
				return (fromBytes16(input, inputIndex, false) >> (2 - bitOffset)) & 16383;
			}
			throw new Exception("Input data is not large enough to read 14 bits.");
		}

		/// <summary>
		/// Same scheme; a third byte is needed from offset 2.
		/// </summary>
		public static int fromBytes15(byte[] input, int inputIndex, int bitOffset)
		{
			if (bitOffset >= 2)
			{
				if (inputIndex + 2 < input.Length)
				{
					return (fromBytes24(input, inputIndex, false) >> (9 - bitOffset)) & 32767;
				}
			}
			else if (inputIndex + 1 < input.Length)
			{
				return (fromBytes16(input, inputIndex, false) >> (1 - bitOffset)) & 32767;
			}
			throw new Exception("Input data is not large enough to read 15 bits.");
		}

		/// <summary>
		/// Seventeen bits fit in three bytes for every offset up to 7, with shift 24 - 17 -
		/// bitOffset. No bounds check is made here; tryFromBytes17 makes it.
		/// </summary>
		public static int fromBytes17(byte[] input, int inputIndex, int bitOffset)
		{
			return (fromBytes24(input, inputIndex, false) >> (7 - bitOffset)) & 131071;
		}

		/// <summary>
		/// From offset 7 the field reaches a fourth byte. That read returns a long, which is
		/// shifted, cut to int and then masked to 18 bits.
		/// </summary>
		public static int fromBytes18(byte[] input, int inputIndex, int bitOffset)
		{
			if (bitOffset >= 7)
			{
				if (inputIndex + 3 < input.Length)
				{
					return (int)(fromBytes32(input, inputIndex, false) >> (14 - bitOffset)) & 262143;
				}
			}
			else if (inputIndex + 2 < input.Length)
			{
				return (fromBytes24(input, inputIndex, false) >> (6 - bitOffset)) & 262143;
			}
			throw new Exception("Input data is not large enough to read 18 bits.");
		}

		/// <summary>
		/// Same scheme as fromBytes18; a fourth byte is needed from offset 6.
		/// </summary>
		public static int fromBytes19(byte[] input, int inputIndex, int bitOffset)
		{
			if (bitOffset >= 6)
			{
				if (inputIndex + 3 < input.Length)
				{
					return (int)(fromBytes32(input, inputIndex, false) >> (13 - bitOffset)) & 524287;
				}
			}
			else if (inputIndex + 2 < input.Length)
			{
				return (fromBytes24(input, inputIndex, false) >> (5 - bitOffset)) & 524287;
			}
			throw new Exception("Input data is not large enough to read 19 bits.");
		}

		/// <summary>
		/// Same scheme; a fourth byte is needed from offset 5.
		/// </summary>
		public static int fromBytes20(byte[] input, int inputIndex, int bitOffset)
		{
			if (bitOffset >= 5)
			{
				if (inputIndex + 3 < input.Length)
				{
					return (int)(fromBytes32(input, inputIndex, false) >> (12 - bitOffset)) & 1048575;
				}
			}
			else if (inputIndex + 2 < input.Length)
			{
				return (fromBytes24(input, inputIndex, false) >> (4 - bitOffset)) & 1048575;
			}
			throw new Exception("Input data is not large enough to read 20 bits.");
		}

		/// <summary>
		/// Same scheme; a fourth byte is needed from offset 4.
		/// </summary>
		public static int fromBytes21(byte[] input, int inputIndex, int bitOffset)
		{
			if (bitOffset >= 4)
			{
				if (inputIndex + 3 < input.Length)
				{
					return (int)(fromBytes32(input, inputIndex, false) >> (11 - bitOffset)) & 2097151;
				}
			}
			else if (inputIndex + 2 < input.Length)
			{
				return (fromBytes24(input, inputIndex, false) >> (3 - bitOffset)) & 2097151;
			}
			throw new Exception("Input data is not large enough to read 21 bits.");
		}

		/// <summary>
		/// Same scheme; a fourth byte is needed from offset 3.
		/// </summary>
		public static int fromBytes22(byte[] input, int inputIndex, int bitOffset)
		{
			if (bitOffset >= 3)
			{
				if (inputIndex + 3 < input.Length)
				{
					return (int)(fromBytes32(input, inputIndex, false) >> (10 - bitOffset)) & 4194303;
				}
			}
			else if (inputIndex + 2 < input.Length)
			{
				return (fromBytes24(input, inputIndex, false) >> (2 - bitOffset)) & 4194303;
			}
			throw new Exception("Input data is not large enough to read 22 bits.");
		}

		/// <summary>
		/// Same scheme; a fourth byte is needed from offset 2.
		/// </summary>
		public static int fromBytes23(byte[] input, int inputIndex, int bitOffset)
		{
			if (bitOffset >= 2)
			{
				if (inputIndex + 3 < input.Length)
				{
					return (int)(fromBytes32(input, inputIndex, false) >> (9 - bitOffset)) & 8388607;
				}
			}
			else if (inputIndex + 2 < input.Length)
			{
				return (fromBytes24(input, inputIndex, false) >> (1 - bitOffset)) & 8388607;
			}
			throw new Exception("Input data is not large enough to read 23 bits.");
		}

		/// <summary>
		/// Only the upper bound is checked; a negative inputIndex still fails on the array access.
		/// On a miss the holder is set to false, so it never keeps an earlier result.
		/// </summary>
		public static bool tryFromBytes1(byte[] input, int inputIndex, int bitOffset, BooleanHolder value)
		{
			if (inputIndex < input.Length)
			{
				value.setValue(fromBytes1(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(false);
			return false;
		}

		/// <summary>
		/// Sets the holder to the field or to 0 and reports whether the byte existed. The same
		/// pattern holds for widths 3 to 8.
		/// </summary>
		public static bool tryFromBytes2(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			if (inputIndex < input.Length)
			{
				value.setValue(fromBytes2(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes3(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			if (inputIndex < input.Length)
			{
				value.setValue(fromBytes3(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes4(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			if (inputIndex < input.Length)
			{
				value.setValue(fromBytes4(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes5(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			if (inputIndex < input.Length)
			{
				value.setValue(fromBytes5(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes6(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			if (inputIndex < input.Length)
			{
				value.setValue(fromBytes6(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes7(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			if (inputIndex < input.Length)
			{
				value.setValue(fromBytes7(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes8(byte[] input, int inputIndex, IntegerHolder value)
		{
			if (inputIndex < input.Length)
			{
				value.setValue(fromBytes8(input, inputIndex));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes9(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			// Nine bits always need two bytes, matching the check inside fromBytes9.
			if (inputIndex + 1 < input.Length)
			{
				value.setValue(fromBytes9(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes10(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			// Mirrors fromBytes10's choice of two or three bytes, so a true result never reaches
			// that method's exception.
			int lastIndex = bitOffset >= 7 ? inputIndex + 2 : inputIndex + 1;
			if (lastIndex < input.Length)
			{
				value.setValue(fromBytes10(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes11(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			// Mirrors fromBytes11, which needs three bytes from offset 6.
			int lastIndex = bitOffset >= 6 ? inputIndex + 2 : inputIndex + 1;
			if (lastIndex < input.Length)
			{
				value.setValue(fromBytes11(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes12(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			// Mirrors fromBytes12, which needs three bytes from offset 5.
			int lastIndex = bitOffset >= 5 ? inputIndex + 2 : inputIndex + 1;
			if (lastIndex < input.Length)
			{
				value.setValue(fromBytes12(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes13(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			// Mirrors fromBytes13, which needs three bytes from offset 4.
			int lastIndex = bitOffset >= 4 ? inputIndex + 2 : inputIndex + 1;
			if (lastIndex < input.Length)
			{
				value.setValue(fromBytes13(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes14(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			// Mirrors fromBytes14, which needs three bytes from offset 3.
			int lastIndex = bitOffset >= 3 ? inputIndex + 2 : inputIndex + 1;
			if (lastIndex < input.Length)
			{
				value.setValue(fromBytes14(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes15(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			// Mirrors fromBytes15, which needs three bytes from offset 2.
			int lastIndex = bitOffset >= 2 ? inputIndex + 2 : inputIndex + 1;
			if (lastIndex < input.Length)
			{
				value.setValue(fromBytes15(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes16(byte[] input, int inputIndex, bool littleEndian, IntegerHolder value)
		{
			// Takes a byte order rather than a bit offset, like the 24- to 64-bit try readers.
			if (inputIndex + 1 < input.Length)
			{
				value.setValue(fromBytes16(input, inputIndex, littleEndian));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes17(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			// Supplies the three-byte check that fromBytes17 does not make itself.
			if (inputIndex + 2 < input.Length)
			{
				value.setValue(fromBytes17(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes18(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			// Mirrors fromBytes18, which needs four bytes at offset 7.
			int lastIndex = bitOffset >= 7 ? inputIndex + 3 : inputIndex + 2;
			if (lastIndex < input.Length)
			{
				value.setValue(fromBytes18(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes19(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			// Mirrors fromBytes19, which needs four bytes from offset 6.
			int lastIndex = bitOffset >= 6 ? inputIndex + 3 : inputIndex + 2;
			if (lastIndex < input.Length)
			{
				value.setValue(fromBytes19(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes20(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			// Mirrors fromBytes20, which needs four bytes from offset 5.
			int lastIndex = bitOffset >= 5 ? inputIndex + 3 : inputIndex + 2;
			if (lastIndex < input.Length)
			{
				value.setValue(fromBytes20(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes21(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			// Mirrors fromBytes21, which needs four bytes from offset 4.
			int lastIndex = bitOffset >= 4 ? inputIndex + 3 : inputIndex + 2;
			if (lastIndex < input.Length)
			{
				value.setValue(fromBytes21(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes22(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			// Mirrors fromBytes22, which needs four bytes from offset 3.
			int lastIndex = bitOffset >= 3 ? inputIndex + 3 : inputIndex + 2;
			if (lastIndex < input.Length)
			{
				value.setValue(fromBytes22(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes23(byte[] input, int inputIndex, int bitOffset, IntegerHolder value)
		{
			// Mirrors fromBytes23, which needs four bytes from offset 2.
			int lastIndex = bitOffset >= 2 ? inputIndex + 3 : inputIndex + 2;
			if (lastIndex < input.Length)
			{
				value.setValue(fromBytes23(input, inputIndex, bitOffset));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes24(byte[] input, int inputIndex, bool littleEndian, IntegerHolder value)
		{
			if (inputIndex + 2 < input.Length)
			{
				value.setValue(fromBytes24(input, inputIndex, littleEndian));
				return true;
			}
			value.setValue(0);
			return false;
		}

		public static bool tryFromBytes32(byte[] input, int inputIndex, bool littleEndian, LongHolder value)
		{
			// Results of 32 bits and more go into a LongHolder, so unsigned 32-bit values up to
			// 4294967295 fit.
			if (inputIndex + 3 < input.Length)
			{
				value.setValue(fromBytes32(input, inputIndex, littleEndian));
				return true;
			}
			value.setValue(0L);
			return false;
		}

		public static bool tryFromBytes40(byte[] input, int inputIndex, bool littleEndian, LongHolder value)
		{
			if (inputIndex + 4 < input.Length)
			{
				value.setValue(fromBytes40(input, inputIndex, littleEndian));
				return true;
			}
			value.setValue(0L);
			return false;
		}

		public static bool tryFromBytes48(byte[] input, int inputIndex, bool littleEndian, LongHolder value)
		{
			if (inputIndex + 5 < input.Length)
			{
				value.setValue(fromBytes48(input, inputIndex, littleEndian));
				return true;
			}
			value.setValue(0L);
			return false;
		}

		public static bool tryFromBytes56(byte[] input, int inputIndex, bool littleEndian, LongHolder value)
		{
			if (inputIndex + 6 < input.Length)
			{
				value.setValue(fromBytes56(input, inputIndex, littleEndian));
				return true;
			}
			value.setValue(0L);
			return false;
		}

		/// <summary>
		/// Needs eight bytes; unlike the shorter long readers, the result can be negative when the
		/// top bit is set.
		/// </summary>
		public static bool tryFromBytes64(byte[] input, int inputIndex, bool littleEndian, LongHolder value)
		{
			if (inputIndex + 7 < input.Length)
			{
				value.setValue(fromBytes64(input, inputIndex, littleEndian));
				return true;
			}
			value.setValue(0L);
			return false;
		}
	
	}
}
