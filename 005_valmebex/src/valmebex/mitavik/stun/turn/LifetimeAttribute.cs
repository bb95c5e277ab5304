/*
 * Holds a lifetime as a stun Attribute with a fixed four-byte value. readValueFrom stores the
 * result of read32 at the offset, and writeValueTo writes the stored value back with write32. The
 * field is a long, and setLifetime stores any value it is given without a range check.
 */
using System;

using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	public class LifetimeAttribute : Attribute
	{
		private long _lifetime;

		[LineNumberTable(18)]
		public virtual long getLifetime()
		{
			return _lifetime;
		}

		[LineNumberTable(new byte[] { 159, 131, 162, 105, 106 })]
		public LifetimeAttribute(long lifetime)
		{
			setLifetime(lifetime);
		}

		[LineNumberTable(new byte[] { 159, 126, 66, 103, 110 })]
		public static LifetimeAttribute readValueFrom(DataBuffer buffer, int offset)
		{
			var lifetimeAttribute = new LifetimeAttribute();
			lifetimeAttribute.setLifetime(buffer.read32(offset));
			return lifetimeAttribute;
		}

		[LineNumberTable(new byte[] { 159, 124, 162, 104 })]
		public virtual void setLifetime(long value)
		{
			_lifetime = value;
		}

		[LineNumberTable(new byte[] { 159, 129, 66, 105 })]
		private LifetimeAttribute()
		{
		}

		[LineNumberTable(27)]
		public override int getTypeValue()
		{
			return valmebex.mitavik.stun.Attribute.getLifetimeType();
		}

		[LineNumberTable(37)]
		protected internal override int getValueLength()
		{
			// Fixed at four bytes, matching the read32 in readValueFrom and the write32 in
			// writeValueTo.
			return 4;
		}

		[LineNumberTable(87)]
		public override string toString()
		{
			// Prints the number in decimal, for example "LIFETIME 600".
			return StringExtensions.format("LIFETIME {0}", (object)LongExtensions.toString(java.lang.Long.valueOf(getLifetime())));
		}

		[LineNumberTable(new byte[] { 159, 118, 130, 111 })]
		protected internal override void writeValueTo(DataBuffer buffer, int offset)
		{
			buffer.write32(getLifetime(), offset);
		}
	}
}
