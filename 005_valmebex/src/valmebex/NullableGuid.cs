/*
 * Wraps a Guid in the null-checked holder with a typed get, a typed set and a fallback of
 * Guid.empty. nullValue builds a holder with no value. emptyValue builds one that does hold a
 * value, Guid.empty. So hasValue differs between the two, though getValueOrDefault gives
 * Guid.empty for both.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using Object = java.lang.Object;
using StringBuffer = java.lang.StringBuffer;

namespace valmebex
{
	[Signature("Lfm/Nullable<Lfm/Guid;>;")]
	public class NullableGuid:Nullable
	{
		[LineNumberTable(137)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NullableGuid(Guid value) : base(value)
		{
			
		}
		
		[LineNumberTable(132)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Guid getValueOrDefault()
		{
			if (hasValue())
				return (Guid) value;
			return Guid.empty;
		}
		
		[LineNumberTable(10)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NullableGuid nullValue()
		{
			return new NullableGuid( null );
		}
		
		[LineNumberTable(15)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NullableGuid emptyValue()
		{
			return new NullableGuid( Guid.empty);
		}
		
		[LineNumberTable(138)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NullableGuid()
		{
		}
		
		[LineNumberTable(30)]
		public virtual Guid getValue()
		{
			return (Guid) value;
		}
		
		[LineNumberTable(134)]
		public virtual void setValue(Guid value)
		{
			this.value = value;
		}
		
		[LineNumberTable(49)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override System.String toString()
		{
			// Formatting uses the static Guid.toString on the defaulted value, so an empty holder
			// prints the same text as Guid.empty.
			return Guid.toString(getValueOrDefault());
		}
	}
}
