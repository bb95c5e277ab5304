using System;
using java.util;
using IKVM.Runtime;
using valmebex.mitavik;

namespace valmebex.mitavik.matroska
{
	/// <summary>
	/// Base for every EBML element. Subclasses supply the ID bytes and payload bytes, and this
	/// class handles the header framing and value encodings.
	/// </summary>
	public abstract class Element : java.lang.Object
	{
		private static long[] _dataBitsMask;

		private int _length;

		private static Date _relativeDateUtc;

		private int _size;

		private int _sizeLength;

		private static int _ticksPerNano;

		private bool _writeDefaultValues;

		protected internal abstract byte[] getInnerBytes();

		public abstract byte[] getId();

		protected internal static void tpt()
		{
		}

		public virtual int getSizeLength()
		{
			return _sizeLength;
		}

		public virtual void setSizeLength(int value)
		{
			_sizeLength = value;
		}

		private void setSize(int value)
		{
			_size = value;
		}

		/// <summary>
		/// Frames one element as the ID, then the payload length as a variable integer, then the
		/// payload. A size length of 0 picks the shortest width for that length.
		/// </summary>
		protected internal virtual void write(byte[] value, byte[] idValue, ByteOutputStream stream)
		{
			stream.writeBuffer(idValue);
			writeVariableInteger((long)value.Length, stream, getSizeLength());
			stream.writeBuffer(value);
			return;
		}

		private void setLength(int value)
		{
			_length = value;
		}

		public static long readUnsignedInteger(byte[] value)
		{
			if (value.Length == 1)
			{
				return (long)value[0];
			}
			if (value.Length == 2)
			{
				return Binary.fromBytes16(value, 0, false);
			}
			if (value.Length == 3)
			{
				return Binary.fromBytes24(value, 0, false);
			}
			if (value.Length == 4)
			{
				return Binary.fromBytes32(value, 0, false);
			}
			if (value.Length == 5)
			{
				return Binary.fromBytes40(value, 0, false);
			}
			if (value.Length == 6)
			{
				return Binary.fromBytes48(value, 0, false);
			}
			if (value.Length == 7)
			{
				return Binary.fromBytes56(value, 0, false);
			}
			if (value.Length == 8)
			{
				return Binary.fromBytes64(value, 0, false);
			}
			return 0L;
		}

		/// <summary>
		/// Encodes an EBML variable integer by setting a marker bit just above the 7*length data
		/// bits. For example, 127 with length 0 gets length 2 because 127 equals the one-byte
		/// all-ones value. 127 | 0x4000 gives the bytes 0x40 0x7F.
		/// </summary>
		public static byte[] serializeVariableInteger(long value, int length)
		{
			// Length 0 means automatic: the smallest width whose all-ones value is still greater
			// than the value. The table reaches 8 bytes, so the value must stay below 2^56 - 1.
			if (length == 0)
			{
				for (length = 1; _dataBitsMask[length] <= value; length++)
				{
				}
			}
			long value2 = BitAssistant.leftShiftLong(1L, 7 * length);
			long num = value | value2;
			byte[] templateArray = new byte[length];
			long _value = num;
			// Writes big-endian, filling from the last byte.
			for (int i = length - 1; i >= 0; i += -1)
			{
				templateArray[i] = (byte)(_value & 255L);
				_value = BitAssistant.rightShiftLong(_value, 8);
			}
			return templateArray;
		}

		protected internal virtual void writeVariableInteger(long value, ByteOutputStream stream, int length)
		{
			byte[] array = serializeVariableInteger(value, length);
			stream.writeBuffer(array, 0, array.Length);
			return;
		}

		/// <summary>
		/// Uses the fewest bytes that hold the value. For example, 300 (0x12C) becomes 0x01 0x2C.
		/// Zero gives an empty payload.
		/// </summary>
		protected internal virtual void writeUnsignedInteger(long value, byte[] idValue, ByteOutputStream stream)
		{
			int num = 0;
			long value2 = long.MaxValue;
			while ((value & value2) != 0L && num < 8)
			{
				num++;
				value2 = BitAssistant.leftShiftLong(value2, 8);
			}
			byte[] array = new byte[num];
			long num2 = value;
			for (int i = num - 1; i >= 0; i += -1)
			{
				array[i] = (byte)(num2 & 255L);
				num2 = BitAssistant.rightShiftLong(num2, 8);
			}
			write(array, idValue, stream);
			return;
		}

		/// <summary>
		/// Byte-wise equality. Two nulls are equal, and one null against a non-null is not.
		/// </summary>
		public static bool compare(byte[] bytes1, byte[] bytes2)
		{
			if ((bytes1 != null) || (bytes2 != null))
			{
				if (bytes1 == null || bytes2 == null)
				{
					return false;
				}
				if (bytes1.Length != bytes2.Length)
				{
					return false;
				}
				for (int i = 0; i < bytes1.Length; i++)
				{
					if ((sbyte)bytes1[i] != (sbyte)bytes2[i])
					{
						return false;
					}
				}
			}
			return true;
		}

		protected internal Element()
		{
			return;
		}

		/// <summary>
		/// The configured size length is cleared while the payload is built and restored before
		/// this element's own header is written. The header therefore uses the configured width.
		/// </summary>
		public virtual byte[] getBytes()
		{
			int sizeLength = getSizeLength();
			setSizeLength(0);
			byte[] innerBytes = getInnerBytes();
			setSizeLength(sizeLength);
			ByteOutputStream byteOutputStream = new ByteOutputStream();
			// Size is the payload length only. Length, set below, also counts the ID and size
			// header.
			setSize(innerBytes.Length);
			write(innerBytes, this.getId(), byteOutputStream);
			setLength(byteOutputStream.getSize());
			return byteOutputStream.toArray();
		}

		public virtual int getLength()
		{
			return _length;
		}

		public virtual int getSize()
		{
			return _size;
		}

		public virtual bool getWriteDefaultValues()
		{
			return _writeDefaultValues;
		}

		public static bool readBool(byte[] value)
		{
			return readUnsignedInteger(value) == 1L;
		}

		/// <summary>
		/// Dates are stored relative to 2001-01-01 UTC. Dividing by 100 turns the stored count back
		/// into ticks.
		/// </summary>
		public static Date readDate(byte[] value)
		{
			long num = Binary.fromBytes64(value, 0, false);
			long ticks = DateExtensions.getTicks(_relativeDateUtc);
			long ticksPerNano = _ticksPerNano;
			long lval;
			if (ticksPerNano == -1L)
			{
				lval = -num;
			}
			else
			{
				lval = num / ticksPerNano;
			}
			long num2 = ticks + lval;
			return DateExtensions.createDate(num2);
		}

		public static double readDouble(byte[] value)
		{
			return BitConverter.Int64BitsToDouble(Binary.fromBytes64(value, 0, false));
		}

		public static float readFloat(byte[] value)
		{
			return java.lang.Float.intBitsToFloat((int)Binary.fromBytes32(value, 0, false));
		}

		public static Guid readGuid(byte[] value)
		{
			return new Guid(value);
		}

		/// <summary>
		/// The count of leading zero bits before the first set bit gives the ID width, from 1 to 4
		/// bytes. The marker bits stay in the returned ID, so it matches full ID constants.
		/// </summary>
		public static byte[] readId(byte[] bytes, int offset, IntegerHolder offsetPlus)
		{
			int num = 0;
			int num2 = (sbyte)bytes[offset];
			if ((num2 & 128) == 128)
			{
				num = 1;
			}
			else
			{
				if ((num2 & 192) == 64)
				{
					num = 2;
				}
				else
				{
					if ((num2 & 224) == 32)
					{
						num = 3;
					}
					else
					{
						if ((num2 & 240) == 16)
						{
							num = 4;
						}
					}
				}
			}
			// If no marker is found in the top four bits, the offset is left unchanged and null is
			// returned.
			offsetPlus.setValue(offset);
			if (num > 0)
			{
				offsetPlus.setValue(offsetPlus.getValue() + num);
				return BitAssistant.subArray(bytes, offset, num);
			}
			return null;
		}

		public static long readSignedInteger(byte[] value)
		{
			if (value.Length == 1)
			{
				int num = (sbyte)value[0];
				if (num > 127)
				{
					return (long)((ulong)((long)(num ^ -1)));
				}
				return num;
			}
			else
			{
				if (value.Length == 2)
				{
					int num2 = Binary.fromBytes16(value, 0, false);
					if (num2 > 32767)
					{
						return (long)num2 - 65536L;
					}
					return num2;
				}
				else
				{
					if (value.Length == 3)
					{
						int num3 = Binary.fromBytes24(value, 0, false);
						if (num3 > 8388607)
						{
							return (long)num3 - 16777216L;
						}
						return num3;
					}
					else
					{
						if (value.Length == 4)
						{
							long num4 = Binary.fromBytes32(value, 0, false);
							if (num4 > 2147483647L)
							{
								return num4 - 4294967296L;
							}
							return num4;
						}
						else
						{
							if (value.Length == 5)
							{
								long num5 = Binary.fromBytes40(value, 0, false);
								if (num5 > 549755813887L)
								{
									return num5 - 1099511627776L;
								}
								return num5;
							}
							else
							{
								if (value.Length == 6)
								{
									long num6 = Binary.fromBytes48(value, 0, false);
									if (num6 > 140737488355327L)
									{
										return num6 - 281474976710656L;
									}
									return num6;
								}
								else
								{
									if (value.Length == 7)
									{
										long num7 = Binary.fromBytes56(value, 0, false);
										if (num7 > 36028797018963967L)
										{
											return num7 - 72057594037927936L;
										}
										return num7;
									}
									else
									{
										if (value.Length == 8)
										{
											long num8 = Binary.fromBytes64(value, 0, false);
											if (num8 > 9223372036854775807L)
											{
												return (long)((ulong)(num8 ^ -1L));
											}
											return num8;
										}
									}
								}
							}
						}
					}
				}
			}
			return 0L;
		}

		public static string readString(byte[] value)
		{
			return Encoding.getUTF8().getString(value, 0, value.Length);
		}

		public static string readUtf8(byte[] value)
		{
			return Encoding.getUTF8().getString(value, 0, value.Length);
		}

		/// <summary>
		/// Reads a size of 1 to 8 bytes with its marker bits masked off, then returns that many
		/// payload bytes. For example, 0x82 means a two-byte payload that starts right after the
		/// size byte.
		/// </summary>
		public static byte[] readValue(byte[] bytes, int offset, IntegerHolder offsetPlus)
		{
			long num = -1L;
			int num2 = (sbyte)bytes[offset];
			if ((num2 & 128) == 128)
			{
				num = (long)(num2 & 127);
				offset++;
				// An all-ones size marks an unknown size, which is treated as everything to the
				// end of the buffer.
				if (num == 127L)
				{
					num = (long)(bytes.Length - offset);
				}
			}
			else
			{
				if ((num2 & 192) == 64)
				{
					num = (long)(Binary.fromBytes16(bytes, offset, false) & 16383);
					offset += 2;
					if (num == 16383L)
					{
						num = (long)(bytes.Length - offset);
					}
				}
				else
				{
					if ((num2 & 224) == 32)
					{
						num = (long)(Binary.fromBytes24(bytes, offset, false) & 2097151);
						offset += 3;
						if (num == 2097151L)
						{
							num = (long)(bytes.Length - offset);
						}
					}
					else
					{
						if ((num2 & 240) == 16)
						{
							num = Binary.fromBytes32(bytes, offset, false) & 268435455L;
							offset += 4;
							if (num == 268435455L)
							{
								num = (long)(bytes.Length - offset);
							}
						}
						else
						{
							if ((num2 & 248) == 8)
							{
								num = Binary.fromBytes40(bytes, offset, false) & 34359738367L;
								offset += 5;
								if (num == 34359738367L)
								{
									num = (long)(bytes.Length - offset);
								}
							}
							else
							{
								if ((num2 & 252) == 4)
								{
									num = Binary.fromBytes48(bytes, offset, false) & 4398046511103L;
									offset += 6;
									if (num == 4398046511103L)
									{
										num = (long)(bytes.Length - offset);
									}
								}
								else
								{
									if ((num2 & 254) == 2)
									{
										num = Binary.fromBytes56(bytes, offset, false) & 562949953421311L;
										offset += 7;
										if (num == 562949953421311L)
										{
											num = (long)(bytes.Length - offset);
										}
									}
									else
									{
										if ((num2 & 255) == 1)
										{
											num = Binary.fromBytes64(bytes, offset, false) & 72057594037927935L;
											offset += 8;
											if (num == 72057594037927935L)
											{
												num = (long)(bytes.Length - offset);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			offsetPlus.setValue(offset);
			if (num >= 0L)
			{
				// A declared size longer than the remaining bytes is rejected rather than
				// truncated.
				if (num > (long)(bytes.Length - offset))
				{
					throw new ArgumentOutOfRangeException("bytes", "Element size exceeds the available data.");
				}
				offsetPlus.setValue(offsetPlus.getValue() + (int)num);
				return BitAssistant.subArray(bytes, offset, (int)num);
			}
			// A zero first byte has no marker. The offset then stays just past nothing and null is
			// returned.
			return null;
		}

		/// <summary>
		/// Handles widths of 1 to 4 bytes only. For any other first byte it returns 0 and does not
		/// advance.
		/// </summary>
		public static long readVariableInteger(byte[] bytes, int offset, IntegerHolder offsetPlus)
		{
			int num = 0;
			long num2 = 0L;
			int num3 = (sbyte)bytes[offset];
			if ((num3 & 128) == 128)
			{
				num = 1;
				num2 = (long)((sbyte)bytes[offset]) & 127L;
			}
			else
			{
				if ((num3 & 192) == 64)
				{
					num = 2;
					// The marker bits are cleared on a copy so the caller's buffer is left
					// untouched.
					byte[] array = BitAssistant.subArray(bytes, offset, num);
					array[0] = (byte)(sbyte)((sbyte)array[0] & 63);
					num2 = (long)Binary.fromBytes16(array, 0, false);
				}
				else
				{
					if ((num3 & 224) == 32)
					{
						num = 3;
						byte[] array2 = BitAssistant.subArray(bytes, offset, num);
						array2[0] = (byte)(sbyte)((sbyte)array2[0] & 31);
						num2 = (long)Binary.fromBytes24(array2, 0, false);
					}
					else
					{
						if ((num3 & 240) == 16)
						{
							num = 4;
							byte[] array3 = BitAssistant.subArray(bytes, offset, num);
							array3[0] = (byte)(sbyte)((sbyte)array3[0] & 15);
							num2 = (long)Binary.fromBytes32(array3, 0, false);
						}
					}
				}
			}
			offsetPlus.setValue(offset + num);
			return num2;
		}

		public static byte[] serializeVariableInteger(long value)
		{
			return serializeVariableInteger(value, 0);
		}

		public virtual void setWriteDefaultValues(bool value)
		{
			bool writeDefaultValues = value;
			_writeDefaultValues = writeDefaultValues;
		}

		protected internal virtual void writeBool(bool value, byte[] idValue, ByteOutputStream stream)
		{
			bool flag = value;
			writeUnsignedInteger(flag ? 1L : 0L, idValue, stream);
			return;
		}

		protected internal virtual void writeDate(Date value, byte[] idValue, ByteOutputStream stream)
		{
			// Tick difference from 2001-01-01 times 100. For example, 10,000,000 ticks are written
			// as 1,000,000,000.
			long value2 = (DateExtensions.getTicks(value) - DateExtensions.getTicks(_relativeDateUtc)) * ((long)_ticksPerNano);
			write(Binary.toBytes64(value2, false), idValue, stream);
			return;
		}

		protected internal virtual void writeDouble(double value, byte[] idValue, ByteOutputStream stream)
		{
			write(Binary.toBytes64(BitConverter.DoubleToInt64Bits(value), false), idValue, stream);
			return;
		}

		protected internal virtual void writeFloat(float value, byte[] idValue, ByteOutputStream stream)
		{
			write(Binary.toBytes32(java.lang.Float.floatToRawIntBits(value), false), idValue, stream);
			return;
		}

		protected internal virtual void writeGuid(Guid value, byte[] idValue, ByteOutputStream stream)
		{
			write(value.toByteArray(), idValue, stream);
			return;
		}

		/// <summary>
		/// Uses the fewest two's-complement bytes. The width grows while the bits above it differ
		/// from the sign fill. For example, -1 becomes 0xFF, and 200 becomes 0x00 0xC8 so the sign
		/// bit stays clear. Zero gives an empty payload.
		/// </summary>
		protected internal virtual void writeSignedInteger(long value, byte[] idValue, ByteOutputStream stream)
		{
			int num = 0;
			if (value != 0L)
			{
				num = 1;
			}
			long num2 = -128L;
			long num3 = value >= 0L ? 0L : num2;
			while (num < 8 && ((num2 & value) != num3))
			{
				num++;
				num2 = BitAssistant.leftShiftLong(num2, 8);
				num3 = BitAssistant.leftShiftLong(num3, 8);
			}
			byte[] array = new byte[num];
			long num4 = value;
			for (int i = num - 1; i >= 0; i += -1)
			{
				array[i] = (byte)(num4 & 255L);
				num4 = BitAssistant.rightShiftLong(num4, 8);
			}
			write(array, idValue, stream);
			return;
		}

		protected internal virtual void writeString(string value, byte[] idValue, ByteOutputStream stream)
		{
			write(Encoding.getUTF8().getBytes(value), idValue, stream);
			return;
		}

		protected internal virtual void writeUtf8(string value, byte[] idValue, ByteOutputStream stream)
		{
			write(Encoding.getUTF8().getBytes(value), idValue, stream);
			return;
		}

		protected internal virtual void writeVariableInteger(long value, ByteOutputStream stream)
		{
			writeVariableInteger(value, stream, 0);
			return;
		}

		static Element()
		{
			// Entry n is 2^(7n) - 1, the all-ones payload of an n-byte variable integer. That
			// value is reserved, so encodable values must be strictly below it.
			_dataBitsMask = new long[]
			{
				BitAssistant.leftShiftLong(1L, 0) - 1L,
				BitAssistant.leftShiftLong(1L, 7) - 1L,
				BitAssistant.leftShiftLong(1L, 14) - 1L,
				BitAssistant.leftShiftLong(1L, 21) - 1L,
				BitAssistant.leftShiftLong(1L, 28) - 1L,
				BitAssistant.leftShiftLong(1L, 35) - 1L,
				BitAssistant.leftShiftLong(1L, 42) - 1L,
				BitAssistant.leftShiftLong(1L, 49) - 1L,
				BitAssistant.leftShiftLong(1L, 56) - 1L
			};
			_relativeDateUtc = DateExtensions.createDate(2001, 1, 1, 0, 0, 0);
			_ticksPerNano = 100;
		}
	}
}
