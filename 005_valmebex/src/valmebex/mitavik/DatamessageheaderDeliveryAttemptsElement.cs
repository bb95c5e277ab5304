/*
 * Header element that carries a delivery-attempt count in a fixed 5-byte form: type byte, 16-bit
 * length, then the count as a 16-bit value at offset 3.
 */
using IKVM.Attributes;

namespace valmebex.mitavik
{
	internal class DatamessageheaderDeliveryAttemptsElement : DatamessageheaderElement
	{
		private int _deliveryAttempts;
		
		[LineNumberTable(26)]
		public virtual int getDeliveryAttempts()
		{
			return this._deliveryAttempts;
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
		public DatamessageheaderDeliveryAttemptsElement(int numAttempts)
		{
			base.setType((sbyte) DatamessageheaderType.getDeliveryAttempts());
			this.setDeliveryAttempts(numAttempts);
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
			// Always reports 5 consumed bytes; the length field in the buffer is neither read nor
			// checked here.
			offsetPlus.setValue(5);
			return new DatamessageheaderDeliveryAttemptsElement(buffer.read16(index + 3));
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			134,
			130,
			104
		})]
		private void setDeliveryAttempts(int value)
		{
			this._deliveryAttempts = value;
		}
		
		[LineNumberTable(30)]
		public override int getLength()
		{
			// Constant, so the size DataMessage adds up and the length field getBytes writes
			// always agree.
			return 5;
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
			// The count goes into 16 bits at offset 3, after the type byte and the length field.
			dataBuffer.write16(this.getDeliveryAttempts(), 3);
			return dataBuffer;
		}
	}
}
