/*
 * Header element that carries a time-to-live in a fixed 7-byte form: type byte, 16-bit length,
 * then a 32-bit value at offset 3.
 */
using IKVM.Attributes;

namespace valmebex.mitavik
{
	internal class DatamessageheaderTimeToLiveElement : DatamessageheaderElement
	{
		/// <summary>
		/// Held as a long but written and read through the 32-bit buffer calls.
		/// </summary>
		private long _timeToLive;
		
		[LineNumberTable(30)]
		public virtual long getTimeToLive()
		{
			return this._timeToLive;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			141,
			162,
			105,
			109,
			106
		})]
		public DatamessageheaderTimeToLiveElement(long ttl)
		{
			base.setType((sbyte) DatamessageheaderType.getTimeToLive());
			this.setTimeToLive(ttl);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			139,
			98,
			104
		})]
		internal static DatamessageheaderElement doParseBytes(DataBuffer buffer, int index, IntegerHolder offsetPlus)
		{
			// Always reports 7 consumed bytes; the length field in the buffer is not read.
			offsetPlus.setValue(7);
			return new DatamessageheaderTimeToLiveElement(buffer.read32(index + 3));
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			134,
			130,
			104
		})]
		private void setTimeToLive(long value)
		{
			this._timeToLive = value;
		}
		
		[LineNumberTable(26)]
		public override int getLength()
		{
			// Fixed size: the 3-byte prefix plus 4 value bytes.
			return 7;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			130,
			114,
			111,
			111,
			111
		})]
		public override DataBuffer getBytes()
		{
			var dataBuffer = DataBufferPool.getInstance().take(this.getLength());
			dataBuffer.write8(base.getType(), 0);
			dataBuffer.write16(this.getLength(), 1);
			dataBuffer.write32(this.getTimeToLive(), 3);
			return dataBuffer;
		}
	}
}
