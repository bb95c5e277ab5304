/*
 * Header element for any unrecognized type code; it keeps the type and the raw payload so the
 * element can be written back out unchanged. Its size is recomputed from the payload each time the
 * payload is set.
 */
using IKVM.Attributes;

namespace valmebex.mitavik
{
	internal class DatamessageheaderUnknownElement : DatamessageheaderElement
	{
		private int __length;
		
		private DataBuffer __payload;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			139,
			130,
			105,
			112
		})]
		internal static DatamessageheaderElement doParseBytes(DataBuffer buffer, int index, IntegerHolder offsetPlus)
		{
			var type = buffer.read8(index);
			var length = buffer.read16(index + 1);
			// Same bounds check as for connection-ID elements: at least the 3-byte prefix, and no
			// overrun of the buffer.
			if (length < 3 || index + length > buffer.getLength())
			{
				throw new java.lang.RuntimeException("Could not parse Data Message header element. Declared element length is out of range.");
			}
			offsetPlus.setValue(length);
			// The payload is a view of the length-minus-3 bytes after the prefix.
			return new DatamessageheaderUnknownElement((byte) type, buffer.subset(index + 3, offsetPlus.getValue() - 3));
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			133,
			66,
			104,
			116
		})]
		internal virtual void setPayload(DataBuffer value)
		{
			this.__payload = value;
			// The cached total length is the payload plus the 3-byte prefix, so a 10-byte payload
			// gives 13.
			this.__length = this.__payload.getLength() + 3;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			140,
			65,
			68,
			105,
			104,
			106
		})]
		public DatamessageheaderUnknownElement(byte type, DataBuffer payload)
		{
			// The byte is cast through sbyte, so codes above 127 are stored as negative values;
			// 200 becomes -56.
			var typeValue = (int) (sbyte) type;
			base.setType(typeValue);
			this.setPayload(payload);
		}
		
		[LineNumberTable(28)]
		public override int getLength()
		{
			return this.__length;
		}
		
		[LineNumberTable(32)]
		internal virtual DataBuffer getPayload()
		{
			return this.__payload;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			137,
			66,
			114,
			111,
			111,
			110
		})]
		public override DataBuffer getBytes()
		{
			var dataBuffer = DataBufferPool.getInstance().take(this.getLength());
			dataBuffer.write8(base.getType(), 0);
			dataBuffer.write16(this.getLength(), 1);
			// Writes the type, the cached length and the stored payload, reproducing the layout
			// that was parsed.
			dataBuffer.write(this.getPayload(), 3);
			return dataBuffer;
		}
	}
}
