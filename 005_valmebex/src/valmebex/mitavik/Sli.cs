/*
 * Reads and writes three integer values, first, number and picture id, at fixed positions in a
 * DataBuffer. The class keeps no copies of these values: each getter and setter calls a buffer
 * method with a fixed pair of position arguments, (0, 0), (1, 5) or (3, 2). A change is therefore
 * visible to anything else that holds the same buffer. The no-argument constructor gives the
 * object a new 4-byte buffer.
 */
namespace valmebex.mitavik
{
	
	public class Sli : java.lang.Object
	{
        /// <summary>
        /// The only state. Every accessor below reads from or writes to this buffer directly.
        /// </summary>
        private DataBuffer _dataBuffer;

        [IKVM.Attributes.LineNumberTableAttribute(19)]
		public virtual valmebex.mitavik.DataBuffer getDataBuffer()
		{
			return _dataBuffer;
		}
		
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 129, 66, 104})]
		private void  setDataBuffer(DataBuffer value)
		{
            _dataBuffer = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 120, 162, 105, 106})]
		public Sli(DataBuffer buffer)
		{
            setDataBuffer(buffer);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(28)]
		public virtual int getFirst()
		{
			// Uses the same position pair (0, 0) as setFirst, so a value written there is read
			// back here.
			return this.getDataBuffer().read13(0, 0);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(37)]
		public virtual int getNumber()
		{
			// The pair (1, 5) must match setNumber for a round trip to work.
			return this.getDataBuffer().read13(1, 5);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(48)]
		public virtual int getPictureId()
		{
			// The pair (3, 2) must match setPictureId for a round trip to work.
			return this.getDataBuffer().read6(3, 2);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 127, 98, 112})]
		public virtual void  setFirst(int value)
		{
			this.getDataBuffer().write13(value, 0, 0);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 125, 130, 112})]
		public virtual void  setNumber(int value)
		{
			this.getDataBuffer().write13(value, 1, 5);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 122, 98, 112})]
		public virtual void  setPictureId(int value)
		{
			this.getDataBuffer().write6(value, 3, 2);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{ 159, 117, 98, 111 })]
        public Sli()
            : this(DataBuffer.allocate(4))
		{
			
		}
	}
}
