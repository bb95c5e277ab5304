/*
 * Represents a padding TLV parameter of type SctpParameterType._pad. It writes a 16-bit type, a
 * 16-bit length and then zero bytes until the declared length is reached. Lengths follow the same
 * rule as the pad chunk: 4 to 65532, in multiples of 4. The constructor throws on any other
 * length, and parseBytes turns that into a null result with zero bytes consumed.
 */
using System.Runtime.CompilerServices;
using valmebex.mitavik;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.net;
using java.util;
using Math = System.Math;
using StringBuilder = System.Text.StringBuilder;

namespace valmebex.mitavik
{
	internal class SctpPadChunkParameter : SctpTlvParameter
	{
		private int __length;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 136, 98, 106, 104, 159, 3, 98,
			104, 107
		})]
		public static SctpPadChunkParameter parseBytes(byte[] bytes, IntegerHolder offsetPlus)
		{
			try
			{
				// The length is read from bytes 2 and 3. The type in bytes 0 and 1 is not checked.
				int length = Binary.fromBytes16(bytes, 2, false);
				offsetPlus.setValue(length);
				return new SctpPadChunkParameter(length);
			}
			catch (System.Exception)
			{
			}
			offsetPlus.setValue(0);
			Log.debug("Could not read PadChunkParameter.");
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 141, 162, 103, 114, 115, 106, 104,
			101, 104, 135
		})]
		public static byte[] getBytes(SctpPadChunkParameter parameter)
		{
			ByteCollection byteCollection = new ByteCollection();
			byteCollection.addRange(Binary.toBytes16(SctpParameterType._pad, false));
			byteCollection.addRange(Binary.toBytes16(parameter.__length, false));
			// For example, length 8 leaves 4, so one zero group follows the header, giving 8
			// bytes.
			int remaining = parameter.__length - 4;
			byte[] zeros = new byte[4];
			while (remaining > 0)
			{
				byteCollection.addRange(zeros);
				remaining -= 4;
			}
			return byteCollection.toArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 133, 98, 105, 104, 127, 11, 150,
			104, 110
		})]
		public SctpPadChunkParameter(int length)
		{
			__length = 4;
			// Both 0 and non-multiples of 4 are rejected, as are lengths of 65536 and above.
			if (length > 3 && length < 65536 && length % 4 == 0)
			{
				__length = length;
				setType(SctpParameterType._pad);
				return;
			}
			Exception ex = new Exception("Valid padding parameter size is between 4 and 65536 bytes");
			throw new RuntimeException(ex);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(20)]
		public override byte[] getBytes()
		{
			return getBytes(this);
		}
	}
}
