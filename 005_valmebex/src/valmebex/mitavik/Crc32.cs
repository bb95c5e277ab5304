/*
 * Computes table-driven 32-bit CRCs over a byte array range and returns the value as a
 * non-negative long or a hex string. The constructor bit-reverses the given polynomial and sets
 * the start value and final XOR to all 32 bits set. It then builds a 256-entry lookup table once.
 * compute walks the bytes with either a right-shifting or a left-shifting update, chosen by the
 * reverseBits flag. The start and final values have public setters and can change between calls
 * without rebuilding the table, which depends only on the polynomial and the flag.
 */
using System;
using System.Text;
using IKVM.Runtime;
using valmebex.mitavik;

namespace valmebex.mitavik
{
	public class Crc32 : java.lang.Object{
		/// <summary>
		/// Built once in the constructor from the polynomial and reverseBits; neither has a public
		/// setter, so the table stays consistent with them.
		/// </summary>
		private long[] __lookup;
		private long _finalXorValue;
		private long _initialValue;
		private long _polynomial;
		private bool _reverseBits;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Crc32(long polynomial, bool reverseBits) : base()
		{
			bool reverseBits2 = reverseBits;
			this.setPolynomial(Crc32.processPolynomial(polynomial));
			this.setReverseBits(reverseBits2);
			this.setInitialValue(4294967295L);
			this.setFinalXorValue(4294967295L);
			this.__lookup = this.createLookup();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long compute(byte[] bytes, int offset)
		{
			// Covers from offset to the end of the array: for a 10-byte array and offset 3, the
			// length is 7.
			return this.compute(bytes, offset, ArrayExtensions.getLength(bytes) - offset);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long compute(byte[] bytes)
		{
			return this.compute(bytes, 0, ArrayExtensions.getLength(bytes));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long compute(byte[] bytes, int offset, int length)
		{
			long crc = this.getInitialValue();
			int i = 0;
			// With length 0 the loop is skipped and the result is the start value XOR the final
			// value, which is 0 with the defaults.
			while (i < length)
			{
				if (this.getReverseBits())
				{
					// Left-shifting variant: the top byte of the CRC is mixed with the next input
					// byte to pick the entry. The left shift is not masked here, so crc may exceed
					// 32 bits until the final AND.
					long tableInput = BitAssistant.rightShiftLong(crc, 24) ^ BitAssistant.castInteger(bytes[offset + i]);
					int tableIndex = (int)(tableInput % 256L);
					crc = (BitAssistant.leftShiftLong(crc, 8) ^ this.__lookup[tableIndex]);
				}
				else
				{
					// Right-shifting variant: the low byte of the CRC is XORed with the input byte
					// to pick the table entry, and the CRC then moves down by 8 bits.
					long tableInput = (crc & 255L) ^ BitAssistant.castInteger(bytes[offset + i]);
					int tableIndex = (int)(tableInput % 256L);
					crc = (BitAssistant.rightShiftLong(crc, 8) ^ this.__lookup[tableIndex]);
				}
				i++;
			}
			crc ^= this.getFinalXorValue();
			// A negative value is raised by 2^32, added in two steps; for example, -1 becomes
			// 4294967295. The final AND then keeps only the low 32 bits.
			if (crc < 0L)
			{
				crc += 4294967295L;
				crc += 1L;
			}
			return crc & 4294967295L;
		}

		public static long getCrc32Polynomial()
		{
			return 79764919L;
		}

		public virtual long getInitialValue()
		{
			return this._initialValue;
		}

		public virtual bool getReverseBits()
		{
			return this._reverseBits;
		}

		public virtual long getFinalXorValue()
		{
			return this._finalXorValue;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string computeHex(byte[] bytes, int offset, int length)
		{
			// The hex text comes from the 32-bit result converted to four bytes by the shared
			// Binary helper.
			return BitAssistant.getHexString(valmebex.mitavik.Binary.toBytes32(this.compute(bytes, offset, length), false));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Crc32(long polynomial) : this(polynomial, false)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static long processPolynomial(long polynomial)
		{
			// Every polynomial given to a constructor is bit-reversed before it is stored, so
			// getPolynomial returns the reversed value, not the argument.
			return Crc32.reverseBits32(polynomial);
		}

		private void setPolynomial(long value)
		{
			this._polynomial = value;
		}

		private void setReverseBits(bool value)
		{
			this._reverseBits = value;
		}

		public virtual void setInitialValue(long value)
		{
			this._initialValue = value;
		}

		public virtual void setFinalXorValue(long value)
		{
			this._finalXorValue = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private long[] createLookup()
		{
			long[] table = new long[256];
			for (int i = 0; i < ArrayExtensions.getLength(table); i++)
			{
				// Each entry starts as its index and is shifted right eight times, with the stored
				// polynomial XORed in whenever the dropped bit is 1; index 0 therefore always
				// yields 0.
				long entry = i;
				for (int j = 8; j > 0; j--)
				{
					if ((entry & 1L) == 1L)
					{
						entry = (entry >> 1 ^ this.getPolynomial());
					}
					else
					{
						entry >>= 1;
					}
				}
				// In reverse mode both the slot and the value are bit-reversed, to match the
				// left-shifting path in compute; for example, the entry computed for i = 1 lands
				// in slot 128.
				if (this.getReverseBits())
				{
					int index = Crc32.reverseBits8(i);
					table[index] = Crc32.reverseBits32(entry);
				}
				else
				{
					table[i] = entry;
				}
			}
			return table;
		}

		public virtual long getPolynomial()
		{
			return this._polynomial;
		}

		public static long getCrc32cPolynomial()
		{
			return 517762881L;
		}

		public static long getCrc32dPolynomial()
		{
			return 2821953579L;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static int reverseBits8(int value)
		{
			// Reverses bit order by writing the value as a string of bits, reversing that string
			// and parsing it back.
			return valmebex.mitavik.Binary.fromBytes8(valmebex.mitavik.Binary.bitStringToBytes(Crc32.reverseString(valmebex.mitavik.Binary.bytesToBitString(valmebex.mitavik.Binary.toBytes8(value)))), 0);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static long reverseBits32(long value)
		{
			return valmebex.mitavik.Binary.fromBytes32(valmebex.mitavik.Binary.bitStringToBytes(Crc32.reverseString(valmebex.mitavik.Binary.bytesToBitString(valmebex.mitavik.Binary.toBytes32(value, false)))), 0, false);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string reverseString(string value)
		{
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			for (int i = StringExtensions.getLength(value) - 1; i >= 0; i--)
			{
				StringBuilderExtensions.append(stringBuilder, StringExtensions.substring(value, i, 1));
			}
			return stringBuilder.toString();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string computeHex(byte[] bytes, int offset)
		{
			return this.computeHex(bytes, offset, ArrayExtensions.getLength(bytes) - offset);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string computeHex(byte[] bytes)
		{
			return this.computeHex(bytes, 0, ArrayExtensions.getLength(bytes));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Crc32() : this(Crc32.getCrc32Polynomial())
		{
		}
	}

}
