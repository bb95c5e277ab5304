/*
 * Builds or wraps an SDES chunk held in a single DataBuffer. The buffer holds a 4-byte header with
 * the synchronization source at offset 0, followed by each item's encoded bytes. The array
 * constructor sizes the buffer from the items and copies their buffers in order. The DataBuffer
 * constructor adopts an existing buffer after checking its size. The synchronization source
 * accessors read and write the buffer directly instead of a field.
 */
namespace valmebex.mitavik
{
	using System;

	public class SdesChunk : java.lang.Object
	{
		private DataBuffer _dataBuffer;
		private SdesItem[] _sourceDescriptionItems;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SdesChunk(long synchronizationSource, SdesItem sourceDescriptionItem) : this(synchronizationSource, new SdesItem[1]{sourceDescriptionItem})
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void setSynchronizationSource(long value)
		{
			getDataBuffer().write32(value, 0);
		}

		public virtual SdesItem[] getSourceDescriptionItems()
		{
			return _sourceDescriptionItems;
		}

		public virtual DataBuffer getDataBuffer()
		{
			return _dataBuffer;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SdesChunk(long synchronizationSource, SdesItem[] sourceDescriptionItems)
		{
			// The total size is the header plus every item's buffer length, so items of 8 and 12
			// bytes give 4 + 8 + 12 = 24.
			int length = getFixedPayloadHeaderLength();
			foreach (SdesItem item in sourceDescriptionItems)
			{
				length += item.getDataBuffer().getLength();
			}
			setDataBuffer(DataBuffer.allocate(length));
			setSourceDescriptionItems(sourceDescriptionItems);
			// Must follow setDataBuffer, because the value is written into the buffer just
			// allocated.
			setSynchronizationSource(synchronizationSource);
			int offset = getFixedPayloadHeaderLength();
			for (int i = 0; i < ArrayExtensions.getLength(sourceDescriptionItems); i++)
			{
				getDataBuffer().write(sourceDescriptionItems[i].getDataBuffer(), offset);
				// Items are laid back to back, so with the sizes above the first starts at offset
				// 4 and the second at 12.
				offset += sourceDescriptionItems[i].getDataBuffer().getLength();
			}
		}

		private void setDataBuffer(DataBuffer value)
		{
			this._dataBuffer = value;
		}

		public static int getFixedPayloadHeaderLength()
		{
			return 4;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long getSynchronizationSource()
		{
			return getDataBuffer().read32(0);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SdesChunk(DataBuffer buffer)
		{
			setDataBuffer(buffer);
			// Rejects buffers shorter than the header or whose length is not a multiple of 4. A
			// 2-byte buffer fails the size check and a 6-byte buffer fails the alignment check.
			if (buffer.getLength() < getFixedPayloadHeaderLength())
			{
				java.lang.Exception tooShort = new java.lang.Exception(StringExtensions.concat("DataBuffer must be at least ", IntegerExtensions.toString(java.lang.Integer.valueOf(getFixedPayloadHeaderLength())), " bytes for an SDES Chunk."));
				throw new java.lang.RuntimeException((Exception)tooShort);
			}
			if (buffer.getLength() % 4 != 0)
			{
				java.lang.Exception notAligned = new java.lang.Exception("DataBuffer must be 32-bit aligned for SDES Chunks and Items.");
				throw new java.lang.RuntimeException((Exception)notAligned);
			}
		}

		public virtual void setSourceDescriptionItems(SdesItem[] value)
		{
			this._sourceDescriptionItems = value;
		}
	}
}
