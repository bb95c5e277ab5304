/*
 * Carries the ICE PRIORITY value and serializes it as a four-byte field. readValueFrom fills a new
 * instance through the private constructor using read32. writeValueTo emits the value with write32
 * at the given offset, matching the length of 4 from getValueLength.
 */
#pragma warning disable 108
using System;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

using valmebex.mitavik.stun;
namespace valmebex.mitavik.stun.ice
{
	public class PriorityAttribute : Attribute
	{
		[HideFromJava]
		static PriorityAttribute() => Attribute.ensureInitialized();
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void ensureInitialized()
		{
		}
		
		/// <summary>
		/// Stored as a long while the wire field is four bytes; a long can hold the full unsigned
		/// 32-bit range, for example 4294967295.
		/// </summary>
		private long _priority;
		
		[LineNumberTable(new byte[]
		{
			159,
			130,
			66,
			105,
			106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PriorityAttribute(long priority)
		{
			this.setPriority(priority);
		}
		
		[LineNumberTable(19)]
		public virtual long getPriority()
		{
			return this._priority;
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
		public static PriorityAttribute readValueFrom(DataBuffer buffer, int offset)
		{
			PriorityAttribute attribute = new PriorityAttribute();
			// read32 reads the same four bytes that getValueLength declares, so reading and
			// writing use the same width.
			attribute.setPriority(buffer.read32(offset));
			return attribute;
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			123,
			66,
			104
		})]
		public virtual void setPriority(long value)
		{
			this._priority = value;
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			129,
			98,
			105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private PriorityAttribute()
		{
		}
		
		[LineNumberTable(28)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int getTypeValue()
		{
			return Attribute.getPriorityType();
		}
		
		[LineNumberTable(38)]
		
		protected internal override int getValueLength()
		{
			return 4;
		}
		
		[LineNumberTable(88)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return StringExtensions.format("PRIORITY {0}", LongExtensions.toString(java.lang.Long.valueOf(getPriority())));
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
			// The value goes out as four bytes at offset, so the caller must have reserved the
			// length that getValueLength reports.
			buffer.write32(getPriority(), offset);
		}
	}
}
