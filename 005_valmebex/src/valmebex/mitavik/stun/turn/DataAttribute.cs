/*
 * Wraps a DataBuffer as a stun Attribute whose value is the buffer's bytes, unchanged. Instances
 * come from the public constructor or from readValueFrom, which keeps the part of a received
 * buffer given by offset and length. The value length and the written bytes are both taken from
 * the stored buffer, so they always agree.
 */
using System;

using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	public class DataAttribute : Attribute
	{
		private DataBuffer _data;

		[LineNumberTable(new byte[] { 159, 136, 66, 105, 106 })]
		public DataAttribute(DataBuffer data)
		{
			setData(data);
		}

		[LineNumberTable(34)]
		public virtual DataBuffer getData()
		{
			return _data;
		}

		[LineNumberTable(new byte[] { 159, 126, 130, 103, 111 })]
		public static DataAttribute readValueFrom(DataBuffer buffer, int offset, int length)
		{
			var dataAttribute = new DataAttribute();
			dataAttribute.setData(buffer.subset(offset, length));
			return dataAttribute;
		}

		[LineNumberTable(new byte[] { 159, 123, 98, 104 })]
		public virtual void setData(DataBuffer value)
		{
			_data = value;
		}

		[LineNumberTable(new byte[] { 159, 139, 130, 105 })]
		private DataAttribute()
		{
		}

		[LineNumberTable(43)]
		public override int getTypeValue()
		{
			return valmebex.mitavik.stun.Attribute.getDataType();
		}

		/// <summary>
		/// Requires data to be set: a null buffer from setData(null) makes this throw.
		/// </summary>
		[LineNumberTable(53)]
		protected internal override int getValueLength()
		{
			return getData().getLength();
		}

		[LineNumberTable(89)]
		public override string toString()
		{
			return StringExtensions.format("DATA ({0} bytes)", (object)IntegerExtensions.toString(java.lang.Integer.valueOf(getData().getLength())));
		}

		/// <summary>
		/// Writes the whole stored buffer starting at offset, and no padding is added here.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 117, 66, 112 })]
		protected internal override void writeValueTo(DataBuffer buffer, int offset)
		{
			buffer.write(getData(), offset);
		}
	}
}
