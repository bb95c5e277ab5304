/*
 * Represents a padding chunk of a chosen length that serializes as a type byte, a zero flags byte,
 * a 16-bit length and then zero bytes. The constructor accepts only lengths from 4 to 65532 that
 * are multiples of 4. parseBytes reads the length at byte 2 and reports it as consumed, and
 * getBytes writes the header followed by zero words up to that length.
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
	internal class SctpPadChunk : SctpChunk
	{
		private int __length;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 136, 130, 106, 104, 159, 3, 98,
			104
		})]
		public static SctpPadChunk parseBytes(byte[] bytes, IntegerHolder offsetPlus)
		{
			try
			{
				int length = Binary.fromBytes16(bytes, 2, false);
				// The whole declared length is consumed. If the constructor rejects it, the catch
				// path resets the count to 0 and returns null.
				offsetPlus.setValue(length);
				return new SctpPadChunk(length);
			}
			catch (System.Exception)
			{
			}
			offsetPlus.setValue(0);
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 141, 162, 103, 110, 104, 115, 106,
			104, 101, 104, 135
		})]
		public static byte[] getBytes(SctpPadChunk chunk)
		{
			ByteCollection byteCollection = new ByteCollection();
			byteCollection.add((byte)((sbyte)chunk.getType()));
			byteCollection.add(0);
			byteCollection.addRange(Binary.toBytes16(chunk.__length, false));
			// For example, length 12 leaves 8, so two 4-byte zero groups follow the 4-byte header,
			// giving 12 bytes.
			int remaining = chunk.__length - 4;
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
			104, 104, 111
		})]
		public SctpPadChunk(int length)
		{
			__length = 4;
			// Only multiples of 4 below 65536 are accepted, so 65532 is the largest valid length.
			if (length > 3 && length < 65536 && length % 4 == 0)
			{
				__length = length;
				// Marked recognized, so parseBytes in SctpPacket treats a pad chunk as known.
				setUnrecognized(false);
				setType((sbyte)SctpChunkType.getPad());
				return;
			}
			Exception ex = new Exception("Valid padding chunk size is between 4 and 65536 bytes");
			throw new RuntimeException(ex);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(21)]
		public override byte[] getBytes()
		{
			return getBytes(this);
		}
	}
}
