/*
 * Represents an SCTP error cause with code 6 that wraps a whole chunk the peer did not recognize.
 * It converts between that object and a wire form of a two-byte code, a two-byte length and the
 * embedded chunk bytes. Both parsing and serializing assume the cause starts at offset 0 of the
 * array, with the chunk beginning at offset 4.
 */
namespace valmebex.mitavik
{
	using System;

	internal class SctpUnrecognizedChunkType : SctpErrorCause
	{
		private SctpChunk _unrecognizedChunk;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SctpUnrecognizedChunkType parseBytes(byte[] bytes, IntegerHolder offsetPlus)
		{
			try
			{
				SctpChunk chunk = SctpChunk.parseBytes(bytes, 4, offsetPlus);
				SctpUnrecognizedChunkType cause = new SctpUnrecognizedChunkType(chunk);
				int type = cause.getUnrecognizedChunk().getType();
				Log.debug(StringExtensions.format("SCTP Error: unrecognized chunk type: {0}", (object)IntegerExtensions.toString(java.lang.Integer.valueOf(type))));
				// The chunk parser leaves the chunk's own length in offsetPlus. Adding the four
				// header bytes reports the size of the whole cause, so an 8-byte chunk yields 12.
				offsetPlus.setValue(offsetPlus.getValue() + 4);
				return cause;
			}
			catch (Exception)
			{
				// A zero in offsetPlus together with a null result tells the caller that parsing
				// failed.
				offsetPlus.setValue(0);
				return null;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SctpUnrecognizedChunkType(SctpChunk unrecognizedChunk)
		{
			setCauseCode(6);
			setUnrecognizedChunk(unrecognizedChunk);
		}

		public virtual SctpChunk getUnrecognizedChunk()
		{
			return _unrecognizedChunk;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] getBytes(SctpUnrecognizedChunkType cause)
		{
			ByteCollection collection = new ByteCollection();
			collection.addRange(Binary.toBytes16(cause.getCauseCode(), false));
			try
			{
				byte[] chunkBytes = cause.getUnrecognizedChunk().getBytes();
				// The length covers the four header bytes plus the chunk, giving 16 for a 12-byte
				// chunk. If the chunk cannot be serialized, only the two code bytes are returned.
				collection.addRange(Binary.toBytes16(ArrayExtensions.getLength(chunkBytes) + 4, false));
				collection.addRange(chunkBytes);
			}
			catch (Exception)
			{
				Log.debug("SCTP: could not process bytes of an unknown chunk");
			}
			return collection.toArray();
		}

		public virtual void setUnrecognizedChunk(SctpChunk value)
		{
			this._unrecognizedChunk = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override byte[] getBytes()
		{
			return getBytes(this);
		}
	}
}
