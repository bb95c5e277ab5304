/*
 * A stun Attribute with an empty value. readValueFrom ignores its buffer and offset, the value
 * length is zero and writeValueTo writes nothing. An instance therefore carries no state, and any
 * two instances are interchangeable.
 */
using System;

using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	public class DontFragmentAttribute : Attribute
	{
		[LineNumberTable(48)]
		public static DontFragmentAttribute readValueFrom(DataBuffer buffer, int offset)
		{
			return new DontFragmentAttribute();
		}

		[LineNumberTable(new byte[] { 159, 138, 98, 105 })]
		public DontFragmentAttribute()
		{
		}

		[LineNumberTable(26)]
		public override int getTypeValue()
		{
			return valmebex.mitavik.stun.Attribute.getDontFragmentType();
		}

		[LineNumberTable(36)]
		protected internal override int getValueLength()
		{
			return 0;
		}

		[LineNumberTable(60)]
		public override string toString()
		{
			return StringExtensions.format("DONT-FRAGMENT", new object[0]);
		}

		[LineNumberTable(71)]
		protected internal override void writeValueTo(DataBuffer buffer, int offset)
		{
		}
	}
}
