/*
 * Encodes and decodes the UNKNOWN-ATTRIBUTES value, which is a packed list of 16-bit attribute
 * type numbers. readValueFrom builds an instance from received bytes. getValueLength and
 * writeValueTo write the list back out, with two bytes for each type.
 */
using System;
using valmebex.mitavik;

namespace valmebex.mitavik.stun
{
    public class UnknownAttributesAttribute : valmebex.mitavik.stun.Attribute
    {

		private int[] _types;

		public static valmebex.mitavik.stun.UnknownAttributesAttribute readValueFrom(valmebex.mitavik.DataBuffer buffer, int offset, int length)
		{
			// The value length is halved with integer division, so an odd trailing byte is
			// ignored. Length 6 yields three types.
			int[] types = new int[length / 2];
			for (int i = 0; i < types.Length; i++)
			{
				// The holder passes the current offset into read16 and carries the updated offset
				// back, so each read starts where the previous one ended.
				IntegerHolder offsetHolder = new IntegerHolder(offset);
				int type = buffer.read16(offset, offsetHolder);
				offset = offsetHolder.getValue();
				types[i] = type;
			}
			valmebex.mitavik.stun.UnknownAttributesAttribute attribute = new valmebex.mitavik.stun.UnknownAttributesAttribute();
			attribute.setTypes(types);
			return attribute;
		}

		public virtual int[] getTypes()
		{
			return _types;
		}

		
		public UnknownAttributesAttribute()
		{
			return;
		}

		public virtual void setTypes(int[] value)
		{
			_types = value;
		}

		
		public override int getTypeValue()
		{
			return valmebex.mitavik.stun.Attribute.getUnknownAttributesType();
		}

		
		protected internal override int getValueLength()
		{
			// This must match what writeValueTo emits: two bytes per type, so three types give 6.
			return ArrayExtensions.getLength(getTypes()) * 2;
		}

		
		protected internal override void writeValueTo(valmebex.mitavik.DataBuffer buffer, int offset)
		{
			int[] types = getTypes();
			int length = types.Length;
			for (int i = 0; i < length; i++)
			{
				int type = types[i];
				// This uses the same holder pattern as reading, so the offset moves forward after
				// each 16-bit write.
				IntegerHolder offsetHolder = new IntegerHolder(offset);
				buffer.write16(type, offset, offsetHolder);
				offset = offsetHolder.getValue();
			}
		}
   
	}
}
