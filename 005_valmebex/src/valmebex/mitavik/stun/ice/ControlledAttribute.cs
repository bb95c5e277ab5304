/*
 * Holds the 64-bit value of an ICE-CONTROLLED attribute and moves it to and from a buffer as
 * exactly eight bytes, matching getValueLength.
 */
using java.lang;

namespace valmebex.mitavik.stun.ice
{
	public class ControlledAttribute : Attribute
	{
		private long _value;
		#region Operations

		public virtual long getValue()
		{
			return this._value;
		}

		public static valmebex.mitavik.stun.ice.ControlledAttribute readValueFrom(valmebex.mitavik.DataBuffer buffer, int offset)
		{
			var attribute = new valmebex.mitavik.stun.ice.ControlledAttribute();

			// The private constructor leaves the value at zero until this read sets it from the
			// eight bytes at offset.
			attribute.setValue(buffer.read64(offset));

			return attribute;
		}

		public virtual void setValue(long value)
		{
			this._value = value;
		}
		#endregion
		#region Constructors

		public ControlledAttribute(long value)
		{
			this.setValue(value);
		}

		private ControlledAttribute()
		{

		}

		public override int getTypeValue()
		{
			return getControlledType();
		}

		protected internal override int getValueLength()
		{
			return 8;
		}

		public override string toString()
		{
			return StringExtensions.format("ICE-CONTROLLED {0}", java.lang.Long.toString(getValue()));
		}

		protected internal override void writeValueTo(valmebex.mitavik.DataBuffer buffer, int offset)
		{
			buffer.write64(getValue(), offset);
		}
		#endregion
	}
}
