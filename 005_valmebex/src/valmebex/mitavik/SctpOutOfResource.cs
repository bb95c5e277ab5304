/*
 * Represents an out-of-resource error cause, which has no body. It serializes to a 4-byte header
 * and parses by only reporting that 4 bytes were consumed.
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
	internal class SctpOutOfResource : SctpErrorCause
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 138, 98, 104
		})]
		public static SctpOutOfResource parseBytes(byte[] bytes, IntegerHolder offsetPlus)
		{
			// The input bytes are never read, so this parser cannot fail, never returns null and
			// always consumes 4 bytes.
			offsetPlus.setValue(4);
			return new SctpOutOfResource();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 141, 98, 103, 115, 110, 107
		})]
		public static byte[] getBytes(SctpOutOfResource cause)
		{
			ByteCollection byteCollection = new ByteCollection();
			byteCollection.addRange(Binary.toBytes16(cause.getCauseCode(), false));
			// The length is 4 because the cause is just the 2-byte code and the 2-byte length,
			// with nothing after them.
			byteCollection.addRange(Binary.toBytes16(4, false));
			Log.debug("SCTP Error: out of resource.");
			return byteCollection.toArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 137, 130, 105, 106
		})]
		public SctpOutOfResource()
		{
			// Every instance carries cause code 4, set here and written out by getBytes.
			setCauseCode(4);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(13)]
		public override byte[] getBytes()
		{
			return getBytes(this);
		}
	}
}
