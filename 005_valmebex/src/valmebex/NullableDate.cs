/*
 * Wraps a java.util.Date in the null-checked holder with a typed get and set. Passing null to the
 * constructor or to setValue leaves the holder without a value.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using Object = java.lang.Object;
using Date = java.util.Date;
using StringBuffer = java.lang.StringBuffer;

namespace valmebex
{
	[Signature("Lfm/Nullable<Ljava/util/Date;>;")]
	public class NullableDate:Nullable
	{
		[LineNumberTable(137)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NullableDate(Date value) : base(value)
		{
			
		}
		
		[LineNumberTable(12)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NullableDate nullValue()
		{
			return new NullableDate( null );
		}
		
		[LineNumberTable(138)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NullableDate()
		{
		}
		
		[LineNumberTable(27)]
		public virtual Date getValue()
		{
			return (Date) value;
		}
		
		[LineNumberTable(134)]
		public virtual void setValue(Date value)
		{
			this.value = value;
		}
		
		[LineNumberTable(133)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Date getValueOrDefault()
		{
			if (hasValue())
				return (Date) value;
			// The fallback is a new Date taken at call time. Two calls on an empty holder can
			// therefore return different instants.
			return new Date();
		}
	}
}
