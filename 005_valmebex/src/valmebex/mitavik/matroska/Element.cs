/*
 * Reads and writes the elements of an EBML (Matroska) byte stream, where each element is a
 * variable-length ID, a variable-length size field and a payload. Subclasses supply the ID and the
 * payload bytes, and getBytes wraps them in that header and records the resulting sizes. Static
 * readers parse a buffer at a given offset and report the offset just past what they consumed
 * through an IntegerHolder. Typed write helpers turn numbers, dates, strings and GUIDs into
 * payload bytes and pass them to write. The static constructor sets up the shared mask table,
 * reference date and date scale factor before any of these run.
 */
using System;
using java.util;
using IKVM.Runtime;
using valmebex.mitavik;

namespace valmebex.mitavik.matroska
{
	public abstract class Element : java.lang.Object
	{
		/// <summary>
		/// Entry n holds 2^(7n)-1, the all-ones value of an n-byte size field;
		/// serializeVariableInteger picks the first length whose entry is larger than the value.
		/// </summary>
		private static long[] _dataBitsMask;

		/// <summary>
		/// Total byte count, header included, of the last getBytes result.
		/// </summary>
		private int _length;

		/// <summary>
		/// Reference point for date payloads: a stored date is the tick difference from this date,
		/// scaled by _ticksPerNano.
		/// </summary>
		private static Date _relativeDateUtc;

		/// <summary>
		/// Payload length of the last getBytes result, without the ID or size field.
		/// </summary>
		private int _size;

		/// <summary>
		/// Number of bytes used for the size field written by write; 0 lets
		/// serializeVariableInteger choose the shortest encoding.
		/// </summary>
		private int _sizeLength;

		private static int _ticksPerNano;

		private bool _writeDefaultValues;

		/// <summary>
		/// Payload of this element without its own ID and size header; getBytes calls it while the
		/// size length is temporarily 0.
		/// </summary>
		protected internal abstract byte[] getInnerBytes();

		public abstract byte[] getId();

		protected internal static void ensureInitialized()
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
		/// The size field encodes only the payload length, not the ID or the size field itself.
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

		/// <summary>
		/// Chooses the Binary reader by array length; an empty array or one longer than 8 bytes
		/// yields 0.
		/// </summary>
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
		/// A length of 0 means "shortest that fits"; a nonzero length is used as given.
		/// </summary>
		public static byte[] serializeVariableInteger(long value, int length)
		{
			if (length == 0)
			{
				// The comparison is <=, so a value equal to the all-ones mask moves to the next
				// length, because readValue treats an all-ones size as "rest of buffer". Example:
				// 200 skips length 1 (mask 127) and stops at length 2 (mask 16383).
				for (length = 1; _dataBitsMask[length] <= value; length++)
				{
				}
			}
			// The marker bit sits just above the 7*length data bits, which gives the leading-one
			// length prefix: for 200 at length 2 it is 16384, and 200|16384 = 0x40C8 is written as
			// 0x40, 0xC8.
			long marker = BitAssistant.leftShiftLong(1L, 7 * length);
			byte[] templateArray = new byte[length];
			long _value = value | marker;
			for (int i = length - 1; i >= 0; i += -1)
			{
				templateArray[i] = (byte)(_value & 255L);
				_value = BitAssistant.rightShiftLong(_value, 8);
			}
			return templateArray;
		}

		protected internal virtual void writeVariableInteger(long value, ByteOutputStream stream, int length)
		{
			byte[] bytes = serializeVariableInteger(value, length);
			stream.writeBuffer(bytes, 0, bytes.Length);
			return;
		}

		/// <summary>
		/// Writes the fewest bytes that hold the value; 0 gives an empty payload.
		/// </summary>
		protected internal virtual void writeUnsignedInteger(long value, byte[] idValue, ByteOutputStream stream)
		{
			int length = 0;
			long mask = long.MaxValue;
			// Each pass shifts the mask left by one byte and stops when no bits remain above it.
			// Example: 300 counts 2 bytes and is written as 0x01, 0x2C.
			while ((value & mask) != 0L && length < 8)
			{
				length++;
				mask = BitAssistant.leftShiftLong(mask, 8);
			}
			byte[] bytes = new byte[length];
			long remaining = value;
			for (int i = length - 1; i >= 0; i += -1)
			{
				bytes[i] = (byte)(remaining & 255L);
				remaining = BitAssistant.rightShiftLong(remaining, 8);
			}
			write(bytes, idValue, stream);
			return;
		}

		/// <summary>
		/// Two nulls count as equal; one null, a length mismatch or any differing byte does not.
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

		public virtual byte[] getBytes()
		{
			int sizeLength = getSizeLength();
			// The payload is built with a size length of 0, so size fields written through this
			// element's own helpers use the shortest form. The configured length is restored
			// before the element's own header is written.
			setSizeLength(0);
			byte[] innerBytes = getInnerBytes();
			setSizeLength(sizeLength);
			ByteOutputStream byteOutputStream = new ByteOutputStream();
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

		/// <summary>
		/// Only a value of exactly 1 is true; empty or any other value is false.
		/// </summary>
		public static bool readBool(byte[] value)
		{
			return readUnsignedInteger(value) == 1L;
		}

		/// <summary>
		/// Reverses writeDate: divides the stored value by _ticksPerNano and adds the result to the
		/// reference date's ticks.
		/// </summary>
		public static Date readDate(byte[] value)
		{
			long storedValue = Binary.fromBytes64(value, 0, false);
			long ticks = DateExtensions.getTicks(_relativeDateUtc);
			long ticksPerNano = _ticksPerNano;
			long lval;
			if (ticksPerNano == -1L)
			{
				lval = -storedValue;
			}
			else
			{
				lval = storedValue / ticksPerNano;
			}
			return DateExtensions.createDate(ticks + lval);
		}

		public static double readDouble(byte[] value)
		{
			return BitConverter.Int64BitsToDouble(Binary.fromBytes64(value, 0, false));
		}

		public static float readFloat(byte[] value)
		{
			return java.lang.Float.intBitsToFloat((int)Binary.fromBytes32(value, 0, false));
		}

		/// <summary>
		/// System.Guid's byte-array constructor throws unless the array has exactly 16 bytes.
		/// </summary>
		public static Guid readGuid(byte[] value)
		{
			return new Guid(value);
		}

		/// <summary>
		/// ID length (1 to 4 bytes) comes from the position of the first set bit in the first byte,
		/// and the marker bits stay in the returned ID.
		/// </summary>
		public static byte[] readId(byte[] bytes, int offset, IntegerHolder offsetPlus)
		{
			int length = 0;
			int firstByte = (sbyte)bytes[offset];
			if ((firstByte & 128) == 128)
			{
				length = 1;
			}
			else
			{
				if ((firstByte & 192) == 64)
				{
					length = 2;
				}
				else
				{
					if ((firstByte & 224) == 32)
					{
						length = 3;
					}
					else
					{
						if ((firstByte & 240) == 16)
						{
							length = 4;
						}
					}
				}
			}
			// If the first byte has no recognised marker, the result is null and offsetPlus stays
			// at offset.
			offsetPlus.setValue(offset);
			if (length > 0)
			{
				offsetPlus.setValue(offsetPlus.getValue() + length);
				return BitAssistant.subArray(bytes, offset, length);
			}
			return null;
		}

		public static long readSignedInteger(byte[] value)
		{
			if (value.Length == 1)
			{
				int rawValue = (sbyte)value[0];
				if (rawValue > 127)
				{
					return (long)((ulong)((long)(rawValue ^ -1)));
				}
				return rawValue;
			}
			else
			{
				if (value.Length == 2)
				{
					int rawValue = Binary.fromBytes16(value, 0, false);
					if (rawValue > 32767)
					{
						return (long)rawValue - 65536L;
					}
					return rawValue;
				}
				else
				{
					if (value.Length == 3)
					{
						int rawValue = Binary.fromBytes24(value, 0, false);
						if (rawValue > 8388607)
						{
							return (long)rawValue - 16777216L;
						}
						return rawValue;
					}
					else
					{
						if (value.Length == 4)
						{
							long rawValue = Binary.fromBytes32(value, 0, false);
							if (rawValue > 2147483647L)
							{
								return rawValue - 4294967296L;
							}
							return rawValue;
						}
						else
						{
							if (value.Length == 5)
							{
								long rawValue = Binary.fromBytes40(value, 0, false);
								if (rawValue > 549755813887L)
								{
									return rawValue - 1099511627776L;
								}
								return rawValue;
							}
							else
							{
								if (value.Length == 6)
								{
									long rawValue = Binary.fromBytes48(value, 0, false);
									if (rawValue > 140737488355327L)
									{
										return rawValue - 281474976710656L;
									}
									return rawValue;
								}
								else
								{
									if (value.Length == 7)
									{
										long rawValue = Binary.fromBytes56(value, 0, false);
										if (rawValue > 36028797018963967L)
										{
											return rawValue - 72057594037927936L;
										}
										return rawValue;
									}
									else
									{
										if (value.Length == 8)
										{
											long rawValue = Binary.fromBytes64(value, 0, false);
											if (rawValue > 9223372036854775807L)
											{
												return (long)((ulong)(rawValue ^ -1L));
											}
											return rawValue;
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

		/// <summary>
		/// Same UTF-8 decoding as readUtf8.
		/// </summary>
		public static string readString(byte[] value)
		{
			return Encoding.getUTF8().getString(value, 0, value.Length);
		}

		public static string readUtf8(byte[] value)
		{
			return Encoding.getUTF8().getString(value, 0, value.Length);
		}

		/// <summary>
		/// Reads a size field of 1 to 8 bytes, sized by the leading-one position of its first byte,
		/// then returns that many following bytes. Example: a first byte 0x82 gives size 2, read
		/// from offset+1. offsetPlus ends after the payload.
		/// </summary>
		public static byte[] readValue(byte[] bytes, int offset, IntegerHolder offsetPlus)
		{
			long size = -1L;
			int firstByte = (sbyte)bytes[offset];
			if ((firstByte & 128) == 128)
			{
				size = (long)(firstByte & 127);
				offset++;
				// An all-ones size is taken as "extends to the end of the buffer", and the same
				// rule applies at every length below.
				if (size == 127L)
				{
					size = (long)(bytes.Length - offset);
				}
			}
			else
			{
				if ((firstByte & 192) == 64)
				{
					size = (long)(Binary.fromBytes16(bytes, offset, false) & 16383);
					offset += 2;
					if (size == 16383L)
					{
						size = (long)(bytes.Length - offset);
					}
				}
				else
				{
					if ((firstByte & 224) == 32)
					{
						size = (long)(Binary.fromBytes24(bytes, offset, false) & 2097151);
						offset += 3;
						if (size == 2097151L)
						{
							size = (long)(bytes.Length - offset);
						}
					}
					else
					{
						if ((firstByte & 240) == 16)
						{
							size = Binary.fromBytes32(bytes, offset, false) & 268435455L;
							offset += 4;
							if (size == 268435455L)
							{
								size = (long)(bytes.Length - offset);
							}
						}
						else
						{
							if ((firstByte & 248) == 8)
							{
								size = Binary.fromBytes40(bytes, offset, false) & 34359738367L;
								offset += 5;
								if (size == 34359738367L)
								{
									size = (long)(bytes.Length - offset);
								}
							}
							else
							{
								if ((firstByte & 252) == 4)
								{
									size = Binary.fromBytes48(bytes, offset, false) & 4398046511103L;
									offset += 6;
									if (size == 4398046511103L)
									{
										size = (long)(bytes.Length - offset);
									}
								}
								else
								{
									if ((firstByte & 254) == 2)
									{
										size = Binary.fromBytes56(bytes, offset, false) & 562949953421311L;
										offset += 7;
										if (size == 562949953421311L)
										{
											size = (long)(bytes.Length - offset);
										}
									}
									else
									{
										if ((firstByte & 255) == 1)
										{
											size = Binary.fromBytes64(bytes, offset, false) & 72057594037927935L;
											offset += 8;
											if (size == 72057594037927935L)
											{
												size = (long)(bytes.Length - offset);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// When no marker bit is found (first byte 0), the result is null and offsetPlus points
			// at the unconsumed byte.
			offsetPlus.setValue(offset);
			if (size >= 0L)
			{
				// A declared size larger than the bytes left throws instead of returning a short
				// array.
				if (size > (long)(bytes.Length - offset))
				{
					throw new ArgumentOutOfRangeException("bytes", "Element size exceeds the available data.");
				}
				offsetPlus.setValue(offsetPlus.getValue() + (int)size);
				return BitAssistant.subArray(bytes, offset, (int)size);
			}
			return null;
		}

		/// <summary>
		/// Decodes 1- to 4-byte variable integers by clearing the length marker in a copy of the
		/// first byte. Example: 0x40, 0xC8 becomes 0x00, 0xC8, which is 200, the inverse of
		/// serializeVariableInteger.
		/// </summary>
		public static long readVariableInteger(byte[] bytes, int offset, IntegerHolder offsetPlus)
		{
			int length = 0;
			long result = 0L;
			int firstByte = (sbyte)bytes[offset];
			if ((firstByte & 128) == 128)
			{
				length = 1;
				result = (long)((sbyte)bytes[offset]) & 127L;
			}
			else
			{
				if ((firstByte & 192) == 64)
				{
					length = 2;
					byte[] valueBytes = BitAssistant.subArray(bytes, offset, length);
					valueBytes[0] = (byte)(sbyte)((sbyte)valueBytes[0] & 63);
					result = (long)Binary.fromBytes16(valueBytes, 0, false);
				}
				else
				{
					if ((firstByte & 224) == 32)
					{
						length = 3;
						byte[] valueBytes = BitAssistant.subArray(bytes, offset, length);
						valueBytes[0] = (byte)(sbyte)((sbyte)valueBytes[0] & 31);
						result = (long)Binary.fromBytes24(valueBytes, 0, false);
					}
					else
					{
						if ((firstByte & 240) == 16)
						{
							length = 4;
							byte[] valueBytes = BitAssistant.subArray(bytes, offset, length);
							valueBytes[0] = (byte)(sbyte)((sbyte)valueBytes[0] & 15);
							result = (long)Binary.fromBytes32(valueBytes, 0, false);
						}
					}
				}
			}
			// For an unrecognised first byte, length stays 0, so the result is 0 and the offset
			// does not advance.
			offsetPlus.setValue(offset + length);
			return result;
		}

		public static byte[] serializeVariableInteger(long value)
		{
			return serializeVariableInteger(value, 0);
		}

		public virtual void setWriteDefaultValues(bool value)
		{
			_writeDefaultValues = value;
		}

		protected internal virtual void writeBool(bool value, byte[] idValue, ByteOutputStream stream)
		{
			// True becomes a 1-byte 0x01 payload; false becomes an empty payload, which readBool
			// also reads as false.
			writeUnsignedInteger(value ? 1L : 0L, idValue, stream);
			return;
		}

		protected internal virtual void writeDate(Date value, byte[] idValue, ByteOutputStream stream)
		{
			// Stores the tick difference from the reference date multiplied by _ticksPerNano, as
			// an 8-byte value.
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
		/// Writes the fewest bytes that keep the sign. A nonzero value starts at 1 byte, and bytes
		/// are added while the bits above the current width differ from the sign fill. 0 gives an
		/// empty payload.
		/// </summary>
		protected internal virtual void writeSignedInteger(long value, byte[] idValue, ByteOutputStream stream)
		{
			int length = 0;
			if (value != 0L)
			{
				length = 1;
			}
			long mask = -128L;
			// The sign fill is what the masked bits must equal for the value to fit. Example: -1
			// fits in 1 byte (0xFF), while 200 needs 0x00, 0xC8 so its top bit does not read as
			// negative.
			long signFill = value >= 0L ? 0L : mask;
			while (length < 8 && ((mask & value) != signFill))
			{
				length++;
				mask = BitAssistant.leftShiftLong(mask, 8);
				signFill = BitAssistant.leftShiftLong(signFill, 8);
			}
			byte[] bytes = new byte[length];
			long remaining = value;
			for (int i = length - 1; i >= 0; i += -1)
			{
				bytes[i] = (byte)(remaining & 255L);
				remaining = BitAssistant.rightShiftLong(remaining, 8);
			}
			write(bytes, idValue, stream);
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

		/// <summary>
		/// Runs once before any member of Element is used, so the readers and writers can rely on
		/// these statics.
		/// </summary>
		static Element()
		{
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
