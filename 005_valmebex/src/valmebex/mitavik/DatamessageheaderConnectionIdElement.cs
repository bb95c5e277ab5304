/*
 * Header element that carries a connection ID as UTF-8 bytes, laid out as a type byte, a 16-bit
 * total length and the ID bytes. The length field counts all three parts, so a 3-character ASCII
 * ID serializes to 6 bytes.
 */
using IKVM.Attributes;

namespace valmebex.mitavik
{
	internal class DatamessageheaderConnectionIdElement : DatamessageheaderElement
	{
		/// <summary>
		/// Stored already encoded, so getLength and getBytes work from the byte count rather than
		/// the character count.
		/// </summary>
		private byte[] __connectionId;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			136,
			130,
			105,
			148
		})]
		public virtual string getConnectionId()
		{
			// Decodes on every call; a null ID stays null.
			if (this.__connectionId != null)
			{
                return Encoding.getUTF8().getString(this.__connectionId);
			}
			return null;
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
		public DatamessageheaderConnectionIdElement(string idValue)
		{
			base.setType((sbyte) DatamessageheaderType.getConnectionId());
			this.setConnectionId(idValue);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			139,
			98,
			112
		})]
		internal static DatamessageheaderElement doParseBytes(DataBuffer buffer, int index, IntegerHolder offsetPlus)
		{
			// The declared length sits in bytes 1–2 of the element; it must be at least the 3-byte
			// prefix and must not run past the end of the buffer.
			var length = buffer.read16(index + 1);
			if (length < 3 || index + length > buffer.getLength())
			{
				throw new java.lang.RuntimeException("Could not parse Data Message header element. Declared element length is out of range.");
			}
			// Reports the consumed size to the caller, then reads the ID from the length-minus-3
			// bytes after the prefix.
			offsetPlus.setValue(length);
			return new DatamessageheaderConnectionIdElement(buffer.readUtf8String(index + 3, offsetPlus.getValue() - 3));
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			133,
			98,
			109
		})]
		private void setConnectionId(string value)
		{
			this.__connectionId = Utf8.encode(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(33)]
		public override int getLength()
		{
            // A null ID still takes the 3-byte prefix.
            return this.__connectionId == null ? 3 : ArrayExtensions.getLength(this.__connectionId) + 3;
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
			115
		})]
		public override DataBuffer getBytes()
		{
			// The pooled buffer is sized to getLength, so the fields written below fill it
			// exactly.
			var dataBuffer = DataBufferPool.getInstance().take(this.getLength());
			dataBuffer.write8(base.getType(), 0);
			dataBuffer.write16(this.getLength(), 1);
			dataBuffer.write(DataBuffer.wrap(this.__connectionId), 3);
			return dataBuffer;
		}
	}
}
