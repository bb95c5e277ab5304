/*
 * Represents the SCTP SHUTDOWN ACK control chunk, which has no body: parsing only reports the
 * 4-byte header as consumed, and serialization writes that header.
 */
using System.Collections.Concurrent;

namespace valmebex.mitavik
{
	using System.Runtime.CompilerServices;
	
	internal class SctpShutdownAckChunk : SctpControlChunk
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public new static SctpShutdownAckChunk parseBytes(byte[] bytes, IntegerHolder offsetPlus)
		{
			// Reports four bytes consumed, the header only; the input bytes are not read.
			offsetPlus.setValue(4);
			return new SctpShutdownAckChunk();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] getBytes(SctpShutdownAckChunk chunk)
		{
			ByteCollection byteCollection = new ByteCollection();
			byteCollection.add((byte)chunk.getType());
			byteCollection.add(0);
			// Inserting at index 2 places the 16-bit length 4 after the type and zero flags bytes.
			byteCollection.insertRange(2, Binary.toBytes16(4, false));
			return byteCollection.toArray();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SctpShutdownAckChunk()
		{
			setCanBundleWithDataAndSackChunks(false);
			setType((sbyte)SctpChunkType.getShutdownAck());
			setUnrecognized(false);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override byte[] getBytes()
		{
			return getBytes(this);
		}
	}
}
