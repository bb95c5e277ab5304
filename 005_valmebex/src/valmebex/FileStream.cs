/*
 * Reads and writes fixed-width integers and length-prefixed byte arrays on a File, with the byte
 * order taken from a flag that stays big-endian until setLittleEndian(true) is called. Integer
 * reads pull the needed number of bytes into a zero-padded 4- or 8-byte buffer and pass it to
 * Binary for decoding. Integer writes encode with Binary, then hand the bytes either to File.write
 * or to File.writeTo at a given location. The opaque methods put the data's length before the
 * data, in a prefix of 8 to 64 bits.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using IKVM.Attributes;

namespace valmebex
{
	public class FileStream : java.lang.Object
	{
		/// <summary>
		/// Set only by the constructor; every read and write goes through it.
		/// </summary>
		private File __file;

		/// <summary>
		/// A bool field starts false, so a new stream is big-endian until setLittleEndian changes
		/// it.
		/// </summary>
		private bool _littleEndian;

		[LineNumberTable(30)]
		public virtual bool getLittleEndian()
		{
			return _littleEndian;
		}

		[LineNumberTable(23)]
		public virtual File getFile()
		{
			return __file;
		}

		[Throws(new string[]
			{
				"java.lang.Exception"
			})]
		[LineNumberTable(new byte[]
			{
				159, 134, 162, 104, 103, 37, 167, 105, 146, 146,
				101, 145
			})]
		private byte[] getValue(int length, int count)
		{
			// The buffer has the full width (4 or 8) while only count bytes come from the file;
			// every position starts at zero so the unread ones serve as padding.
			byte[] padded = new byte[length];
			for (int i = 0; i < length; i++)
			{
				padded[i] = 0;
			}
			int bytesRead;
			// Little-endian puts the bytes at the start; big-endian right-aligns them, e.g. length
			// 4 and count 3 fill indices 1 to 3 and leave index 0 zero.
			if (getLittleEndian())
			{
				bytesRead = getFile().read(padded, 0, count);
			}
			else
			{
				bytesRead = getFile().read(padded, length - count, count);
			}
			// Any result other than count, such as a short read near the end, becomes an exception
			// instead of a partly filled value.
			if (bytesRead != count)
			{
				string @string = "Cannot read value beyond end of File.";
				throw new java.lang.Exception(@string);
			}
			return padded;
		}

		[Throws(new string[]
			{
				"java.lang.Exception"
			})]
		[LineNumberTable(51)]
		private byte[] getValue32(int count)
		{
			return getValue(4, count);
		}

		[Throws(new string[]
			{
				"java.lang.Exception"
			})]
		[LineNumberTable(55)]
		private byte[] getValue64(int count)
		{
			return getValue(8, count);
		}

		[Throws(new string[]
			{
				"java.lang.Exception"
			})]
		[LineNumberTable(77)]
		public virtual int read16()
		{
			// Two bytes go into a 4-byte buffer, which Binary decodes from offset 0 in the current
			// byte order.
			return Binary.fromBytes16(getValue32(2), 0, getLittleEndian());
		}

		[LineNumberTable(new byte[]
			{
				159, 126, 66, 104, 112, 101, 138
			})]
		public virtual byte[] read(int length)
		{
			// Unlike the integer reads, a short read does not throw: the caller gets fewer bytes
			// and must compare the array length with what it asked for.
			byte[] bytes = new byte[length];
			int bytesRead = getFile().read(bytes, 0, length);
			// A negative count from File.read is treated as zero bytes read, so the result is
			// trimmed to an empty array.
			if (bytesRead < 0)
			{
				bytesRead = 0;
			}
			if (bytesRead != length)
			{
				bytes = BitAssistant.subArray(bytes, 0, bytesRead);
			}
			return bytes;
		}

		[Throws(new string[]
			{
				"java.lang.Exception"
			})]
		[LineNumberTable(85)]
		public virtual int read24()
		{
			return Binary.fromBytes24(getValue32(3), 0, getLittleEndian());
		}

		[Throws(new string[]
			{
				"java.lang.Exception"
			})]
		[LineNumberTable(93)]
		public virtual long read32()
		{
			// Four bytes are read into an 8-byte buffer, and the result is a long.
			return Binary.fromBytes32(getValue64(4), 0, getLittleEndian());
		}

		[LineNumberTable(new byte[]
			{
				159, 109, 98, 104, 112
			})]
		public virtual int read8()
		{
			// The count returned by File.read is not checked here, so if nothing is read the byte
			// stays zero and 0 is returned.
			byte[] buffer = new byte[1];
			getFile().read(buffer, 0, 1);
			// Going through sbyte makes the result signed: a stored byte of 200 comes back as -56,
			// so values lie in -128..127.
			return (int)(sbyte)buffer[0];
		}

		[LineNumberTable(new byte[]
			{
				159, 93, 130, 117
			})]
		public virtual void write(byte[] value)
		{
			// The whole array is written, starting at its first byte.
			getFile().write(value, 0, value.Length);
		}

		[LineNumberTable(new byte[]
			{
				159, 19, 162, 118
			})]
		public virtual void writeTo(int location, byte[] value)
		{
			// Same as write, but at an explicit location passed to File.writeTo.
			getFile().writeTo(location, value, 0, value.Length);
		}

		[LineNumberTable(new byte[]
			{
				159, 91, 130, 117
			})]
		public virtual void write16(int value)
		{
			write(Binary.toBytes16(value, getLittleEndian()));
		}

		[LineNumberTable(new byte[]
			{
				159, 89, 162, 118
			})]
		public virtual void write16To(int location, int value)
		{
			writeTo(location, Binary.toBytes16(value, getLittleEndian()));
		}

		[LineNumberTable(new byte[]
			{
				159, 87, 162, 117
			})]
		public virtual void write24(int value)
		{
			write(Binary.toBytes24(value, getLittleEndian()));
		}

		[LineNumberTable(new byte[]
			{
				159, 84, 66, 118
			})]
		public virtual void write24To(int location, int value)
		{
			writeTo(location, Binary.toBytes24(value, getLittleEndian()));
		}

		[LineNumberTable(new byte[]
			{
				159, 82, 66, 117
			})]
		public virtual void write32(long value)
		{
			write(Binary.toBytes32(value, getLittleEndian()));
		}

		[LineNumberTable(new byte[]
			{
				159, 80, 98, 118
			})]
		public virtual void write32To(int location, long value)
		{
			writeTo(location, Binary.toBytes32(value, getLittleEndian()));
		}

		[LineNumberTable(new byte[]
			{
				159, 78, 98, 117
			})]
		public virtual void write40(long value)
		{
			write(Binary.toBytes40(value, getLittleEndian()));
		}

		[LineNumberTable(new byte[]
			{
				159, 76, 130, 118
			})]
		public virtual void write40To(int location, long value)
		{
			writeTo(location, Binary.toBytes40(value, getLittleEndian()));
		}

		[LineNumberTable(new byte[]
			{
				159, 74, 130, 117
			})]
		public virtual void write48(long value)
		{
			write(Binary.toBytes48(value, getLittleEndian()));
		}

		[LineNumberTable(new byte[]
			{
				159, 72, 162, 118
			})]
		public virtual void write48To(int location, long value)
		{
			writeTo(location, Binary.toBytes48(value, getLittleEndian()));
		}

		[LineNumberTable(new byte[]
			{
				159, 70, 162, 117
			})]
		public virtual void write56(long value)
		{
			write(Binary.toBytes56(value, getLittleEndian()));
		}

		[LineNumberTable(new byte[]
			{
				159, 67, 66, 118
			})]
		public virtual void write56To(int location, long value)
		{
			writeTo(location, Binary.toBytes56(value, getLittleEndian()));
		}

		[LineNumberTable(new byte[]
			{
				159, 65, 66, 117
			})]
		public virtual void write64(long value)
		{
			write(Binary.toBytes64(value, getLittleEndian()));
		}

		[LineNumberTable(new byte[]
			{
				159, 63, 98, 118
			})]
		public virtual void write64To(int location, long value)
		{
			writeTo(location, Binary.toBytes64(value, getLittleEndian()));
		}

		[LineNumberTable(new byte[]
			{
				159, 61, 98, 116
			})]
		public virtual void write8(int value)
		{
			// Keeps only the low 8 bits: 300 becomes 44 and -1 becomes 255.
			write(new byte[1]
				{
					(byte)(sbyte)value
				});
		}

		[LineNumberTable(new byte[]
			{
				159, 59, 130, 117
			})]
		public virtual void write8To(int location, int value)
		{
			writeTo(location, new byte[1]
				{
					(byte)(sbyte)value
				});
		}

		[LineNumberTable(new byte[]
			{
				159, 139, 162, 105, 104
			})]
		public FileStream(File file)
		{
			__file = file;
		}

		[Throws(new string[]
			{
				"java.lang.Exception"
			})]
		[LineNumberTable(101)]
		public virtual long read40()
		{
			return Binary.fromBytes40(getValue64(5), 0, getLittleEndian());
		}

		[Throws(new string[]
			{
				"java.lang.Exception"
			})]
		[LineNumberTable(109)]
		public virtual long read48()
		{
			return Binary.fromBytes48(getValue64(6), 0, getLittleEndian());
		}

		[Throws(new string[]
			{
				"java.lang.Exception"
			})]
		[LineNumberTable(117)]
		public virtual long read56()
		{
			return Binary.fromBytes56(getValue64(7), 0, getLittleEndian());
		}

		[Throws(new string[]
			{
				"java.lang.Exception"
			})]
		[LineNumberTable(125)]
		public virtual long read64()
		{
			return Binary.fromBytes64(getValue64(8), 0, getLittleEndian());
		}

		[Throws(new string[]
			{
				"java.lang.Exception"
			})]
		[LineNumberTable(new byte[]
			{
				159, 107, 162, 104, 101, 131
			})]
		public virtual byte[] readOpaque16()
		{
			// A negative length prefix yields null rather than an array; a length of zero yields
			// an empty array.
			int length = read16();
			if (length < 0)
			{
				return null;
			}
			return read(length);
		}

		[Throws(new string[]
			{
				"java.lang.Exception"
			})]
		[LineNumberTable(new byte[]
			{
				159, 104, 162, 104, 101, 131
			})]
		public virtual byte[] readOpaque24()
		{
			int length = read24();
			if (length < 0)
			{
				return null;
			}
			return read(length);
		}

		[Throws(new string[]
			{
				"java.lang.Exception"
			})]
		[LineNumberTable(new byte[]
			{
				159, 101, 162, 105, 101, 131
			})]
		public virtual byte[] readOpaque32()
		{
			// The long from read32 is narrowed to int, so 2147483648 becomes -2147483648 and the
			// method returns null.
			int length = (int)read32();
			if (length < 0)
			{
				return null;
			}
			return read(length);
		}

		[LineNumberTable(new byte[]
			{
				159, 98, 162, 104, 101, 131
			})]
		public virtual byte[] readOpaque8()
		{
			// The prefix passes through read8's signed conversion, so a stored length of 128 or
			// more reads as negative and null is returned.
			int length = read8();
			if (length < 0)
			{
				return null;
			}
			return read(length);
		}

		[LineNumberTable(new byte[]
			{
				159, 95, 129, 67, 104
			})]
		public virtual void setLittleEndian(bool value)
		{
			// Affects only reads and writes made after this call; bytes already written keep their
			// order.
			_littleEndian = value;
		}

		[LineNumberTable(new byte[]
			{
				159, 57, 130, 109, 106
			})]
		public virtual void writeOpaque16(byte[] value)
		{
			// The length prefix is written first, then the data, so a reader can call readOpaque16
			// to read the same array back.
			write16(value.Length);
			write(value);
		}

		[LineNumberTable(new byte[]
			{
				159, 54, 66, 110, 109
			})]
		public virtual void writeOpaque16To(int location, byte[] value)
		{
			// The prefix takes 2 bytes at location, so the data starts right after it: with
			// location 10, bytes 10 and 11 hold the length and the data begins at 12.
			write16To(location, value.Length);
			writeTo(location + 2, value);
		}

		[LineNumberTable(new byte[]
			{
				159, 52, 98, 109, 106
			})]
		public virtual void writeOpaque24(byte[] value)
		{
			write24(value.Length);
			write(value);
		}

		[LineNumberTable(new byte[]
			{
				159, 50, 162, 110, 109
			})]
		public virtual void writeOpaque24To(int location, byte[] value)
		{
			write24To(location, value.Length);
			writeTo(location + 3, value);
		}

		[LineNumberTable(new byte[]
			{
				159, 47, 66, 110, 106
			})]
		public virtual void writeOpaque32(byte[] value)
		{
			write32(value.Length);
			write(value);
		}

		[LineNumberTable(new byte[]
			{
				159, 45, 130, 111, 109
			})]
		public virtual void writeOpaque32To(int location, byte[] value)
		{
			write32To(location, value.Length);
			writeTo(location + 4, value);
		}

		[LineNumberTable(new byte[]
			{
				159, 43, 162, 110, 106
			})]
		public virtual void writeOpaque40(byte[] value)
		{
			write40(value.Length);
			write(value);
		}

		[LineNumberTable(new byte[]
			{
				159, 40, 98, 111, 109
			})]
		public virtual void writeOpaque40To(int location, byte[] value)
		{
			write40To(location, value.Length);
			writeTo(location + 5, value);
		}

		[LineNumberTable(new byte[]
			{
				159, 38, 130, 110, 106
			})]
		public virtual void writeOpaque48(byte[] value)
		{
			write48(value.Length);
			write(value);
		}

		[LineNumberTable(new byte[]
			{
				159, 35, 66, 111, 109
			})]
		public virtual void writeOpaque48To(int location, byte[] value)
		{
			write48To(location, value.Length);
			writeTo(location + 6, value);
		}

		[LineNumberTable(new byte[]
			{
				159, 33, 98, 110, 106
			})]
		public virtual void writeOpaque56(byte[] value)
		{
			write56(value.Length);
			write(value);
		}

		[LineNumberTable(new byte[]
			{
				159, 31, 162, 111, 109
			})]
		public virtual void writeOpaque56To(int location, byte[] value)
		{
			write56To(location, value.Length);
			writeTo(location + 7, value);
		}

		[LineNumberTable(new byte[]
			{
				159, 28, 66, 110, 106
			})]
		public virtual void writeOpaque64(byte[] value)
		{
			write64(value.Length);
			write(value);
		}

		[LineNumberTable(new byte[]
			{
				159, 26, 130, 111, 109
			})]
		public virtual void writeOpaque64To(int location, byte[] value)
		{
			write64To(location, value.Length);
			// The 8-byte prefix takes location through location + 7, so the data starts at
			// location + 8.
			writeTo(location + 8, value);
		}

		[LineNumberTable(new byte[]
			{
				159, 24, 162, 109, 106
			})]
		public virtual void writeOpaque8(byte[] value)
		{
			write8(value.Length);
			write(value);
		}

		[LineNumberTable(new byte[]
			{
				159, 21, 98, 110, 109
			})]
		public virtual void writeOpaque8To(int location, byte[] value)
		{
			write8To(location, value.Length);
			// The single length byte sits at location and the data follows at location + 1; the
			// length is cut to its low 8 bits as in write8To.
			writeTo(location + 1, value);
		}
	}
}
