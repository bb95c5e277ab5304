/*
 * Carries a single 64-bit value for the ICE-CONTROLLING attribute and serializes it as exactly
 * eight bytes. readValueFrom builds an instance through the private constructor and fills it with
 * read64 at the value offset. writeValueTo writes the same value back with write64, so a value
 * round-trips through a DataBuffer at the same width.
 */
#pragma warning disable 108
using System;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

using valmebex.mitavik.stun;
namespace valmebex.mitavik.stun.ice
{
	public class ControllingAttribute : Attribute
	{
		[HideFromJava]
		static ControllingAttribute() => Attribute.ensureInitialized();
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void ensureInitialized()
		{
		}
		
		/// <summary>
		/// The whole eight-byte value is held in this long, which is why getValueLength reports 8.
		/// </summary>
		private long _value;
		
		[LineNumberTable(new byte[]
		{
			159,
			136,
			66,
			105,
			106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ControllingAttribute(long value)
		{
			this.setValue(value);
		}
		
		[LineNumberTable(43)]
		public virtual long getValue()
		{
			return this._value;
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			126,
			98,
			103,
			110
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ControllingAttribute readValueFrom(DataBuffer buffer, int offset)
		{
			// The private parameterless constructor leaves the value at zero until setValue stores
			// what was read from the buffer.
			ControllingAttribute attribute = new ControllingAttribute();
			attribute.setValue(buffer.read64(offset));
			return attribute;
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			123,
			66,
			104
		})]
		public virtual void setValue(long value)
		{
			this._value = value;
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			139,
			130,
			105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ControllingAttribute()
		{
		}
		
		[LineNumberTable(34)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int getTypeValue()
		{
			return Attribute.getControllingType();
		}
		
		[LineNumberTable(53)]
		
		protected internal override int getValueLength()
		{
			return 8;
		}
		
		[LineNumberTable(88)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return StringExtensions.format("ICE-CONTROLLING {0}", LongExtensions.toString(java.lang.Long.valueOf(getValue())));
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			118,
			162,
			111
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		
		protected internal override void writeValueTo(DataBuffer buffer, int offset)
		{
			// Writes at offset directly, so the caller is expected to have reserved the eight
			// bytes that getValueLength reports.
			buffer.write64(getValue(), offset);
		}
	}
}
