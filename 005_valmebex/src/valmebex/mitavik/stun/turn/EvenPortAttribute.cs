/*
 * Holds one flag, whether the next higher port should be reserved, as a stun Attribute with a
 * one-byte value. The flag lives in the top bit of that byte: readValueFrom tests that bit, and
 * writeValueTo writes either only that bit or a zero byte.
 */
using System;

using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	public class EvenPortAttribute : Attribute
	{
		private bool _reserveNextHigher;

		[LineNumberTable(new byte[] { 159, 136, 65, 67, 105, 106 })]
		public EvenPortAttribute(bool reserveNextHigher)
		{
			var num = reserveNextHigher ? 1 : 0;
			setReserveNextHigher(num != 0);
		}

		[LineNumberTable(new byte[] { 159, 126, 98, 103, 123 })]
		public static EvenPortAttribute readValueFrom(DataBuffer buffer, int offset)
		{
			var evenPortAttribute = new EvenPortAttribute();
			// Only bit 0x80 counts. A byte of 0xC0 gives 0xC0 & 128 = 128, which is true; a byte
			// of 0x7F gives 0, which is false.
			evenPortAttribute.setReserveNextHigher((buffer.read8(offset) & 128) == 128);
			return evenPortAttribute;
		}

		[LineNumberTable(new byte[] { 159, 123, 65, 67, 104 })]
		public virtual void setReserveNextHigher(bool value)
		{
			var num = value ? 1 : 0;
			_reserveNextHigher = num != 0;
		}

		[LineNumberTable(new byte[] { 159, 139, 130, 105 })]
		private EvenPortAttribute()
		{
		}

		[LineNumberTable(34)]
		public virtual bool getReserveNextHigher()
		{
			return _reserveNextHigher;
		}

		[LineNumberTable(43)]
		public override int getTypeValue()
		{
			return valmebex.mitavik.stun.Attribute.getEvenPortType();
		}

		[LineNumberTable(53)]
		protected internal override int getValueLength()
		{
			return 1;
		}

		[LineNumberTable(88)]
		public override string toString()
		{
			// Yields "EVEN-PORT (reserve next higher)" when the flag is set and "EVEN-PORT (don't
			// reserve next higher)" when it is not.
			return StringExtensions.format("EVEN-PORT ({0}reserve next higher)", (object)(!getReserveNextHigher() ? "don't " : ""));
		}

		[LineNumberTable(new byte[] { 159, 118, 162, 121 })]
		protected internal override void writeValueTo(DataBuffer buffer, int offset)
		{
			// Writes 128 (0x80) when reserving and 0 otherwise, so the lower seven bits are always
			// zero.
			buffer.write8(!getReserveNextHigher() ? 0 : 128, offset);
		}
	}
}
