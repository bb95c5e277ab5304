/*
 * Carries an address-family number in a stun Attribute with a four-byte value. The number sits in
 * the first byte and the other three bytes are written as zero. readValueFrom reads back only that
 * first byte and ignores the rest, so the private constructor plus setAddressFamily rebuild the
 * instance from one byte.
 */
using System;

using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	public class RequestedAddressFamilyAttribute : valmebex.mitavik.stun.Attribute
	{
		private int _addressFamily;

		[LineNumberTable(new byte[] { 159, 127, 98, 105, 106 })]
		public RequestedAddressFamilyAttribute(int addressFamily)
		{
			setAddressFamily(addressFamily);
		}

		[LineNumberTable(new byte[] { 159, 130, 98, 103, 110 })]
		public static RequestedAddressFamilyAttribute readValueFrom(DataBuffer buffer, int offset)
		{
			var attribute = new RequestedAddressFamilyAttribute();
			attribute.setAddressFamily(buffer.read8(offset));
			return attribute;
		}

		[LineNumberTable(new byte[] { 159, 126, 130, 105 })]
		private RequestedAddressFamilyAttribute()
		{
		}

		[LineNumberTable(new byte[] { 159, 124, 162, 104 })]
		public virtual void setAddressFamily(int value)
		{
			_addressFamily = value;
		}

		[LineNumberTable(18)]
		public virtual int getAddressFamily()
		{
			return _addressFamily;
		}

		[LineNumberTable(27)]
		public override int getTypeValue()
		{
			return valmebex.mitavik.stun.Attribute.getRequestedAddressFamilyType();
		}

		[LineNumberTable(37)]
		protected internal override int getValueLength()
		{
			// Four bytes in all: one for the family and three zero bytes, as laid out by
			// writeValueTo.
			return 4;
		}

		[LineNumberTable(87)]
		public override string toString()
		{
			// Prints the family number in decimal after the attribute name.
			return StringExtensions.format("REQUESTED-ADDRESS-FAMILY {0}", (object)IntegerExtensions.toString(java.lang.Integer.valueOf(getAddressFamily())));
		}

		[LineNumberTable(new byte[] { 159, 118, 130, 104, 112, 105, 106 })]
		protected internal override void writeValueTo(DataBuffer buffer, int offset)
		{
			// The family byte is written through an IntegerHolder, and writing resumes at the
			// offset the holder then holds. There write24 puts three zero bytes, so one byte plus
			// three matches the value length of 4.
			var integerHolder1 = new IntegerHolder(offset);
			buffer.write8(getAddressFamily(), offset, integerHolder1);
			offset = integerHolder1.getValue();
			buffer.write24(0, offset);
		}
	}
}
