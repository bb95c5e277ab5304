/*
 * Represents an SCTP error cause with code 12 that carries an optional, uninterpreted abort reason
 * from the upper layer. parseBytes copies whatever follows the 4-byte header, up to the length
 * field. getBytes writes the code and the reason if present, then inserts the length after the
 * code.
 */
namespace valmebex.mitavik
{
	using System;

	internal class SctpUserInitiatedAbort : SctpErrorCause
	{
		private byte[] _upperLayerAbortReason;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SctpUserInitiatedAbort parseBytes(byte[] bytes, IntegerHolder offsetPlus)
		{
			try
			{
				int length = Binary.fromBytes16(bytes, 2, false);
				byte[] reason = null;
				Log.debug("SCTP Error: user initiated abort");
				// Only a length above 4 has reason bytes; at exactly 4 the reason stays null. A
				// length of 10 copies 6 bytes starting at offset 4.
				if (length > 4)
				{
					reason = new byte[length - 4];
					BitAssistant.copy(bytes, 4, reason, 0, ArrayExtensions.getLength(reason));
				}
				// The value of the length field is reported as the number of bytes consumed.
				offsetPlus.setValue(length);
				return new SctpUserInitiatedAbort(reason);
			}
			catch (Exception)
			{
				Log.warn("Could not parse User initiated abort");
				offsetPlus.setValue(0);
				return null;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] getBytes(SctpUserInitiatedAbort cause)
		{
			ByteCollection collection = new ByteCollection();
			collection.addRange(Binary.toBytes16(cause.getCauseCode(), false));
			if (cause.getUpperLayerAbortReason() != null)
			{
				collection.addRange(cause.getUpperLayerAbortReason());
			}
			// The count is the code plus the reason, so adding 2 for this field gives the whole
			// size: a 3-byte reason yields 7, and no reason yields 4.
			collection.insertRange(2, Binary.toBytes16(collection.getCount() + 2, false));
			return collection.toArray();
		}

		public virtual byte[] getUpperLayerAbortReason()
		{
			return _upperLayerAbortReason;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SctpUserInitiatedAbort(byte[] abortReason)
		{
			setCauseCode(12);
			setUpperLayerAbortReason(abortReason);
		}

		public virtual void setUpperLayerAbortReason(byte[] value)
		{
			this._upperLayerAbortReason = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override byte[] getBytes()
		{
			return getBytes(this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SctpUserInitiatedAbort()
		{
			setCauseCode(12);
		}
	}
}
