/*
 * Wraps a BigDecimal in the null-checked holder and adds a typed get, a typed set and a fallback
 * of zero. Presence comes from the base null test, so setValue(null) puts the object back in the
 * no-value state.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using Object = java.lang.Object;
using StringBuffer = java.lang.StringBuffer;
using BigDecimal = java.math.BigDecimal;

namespace valmebex
{
	[Signature("Lfm/Nullable<Ljava/math/BigDecimal;>;")]
	public class NullableBigDecimal:Nullable
	{
		[LineNumberTable(137)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NullableBigDecimal(BigDecimal value) : base(value)
		{
			
		}
		
		[LineNumberTable(133)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual BigDecimal getValueOrDefault()
		{
			if (hasValue())
				return (BigDecimal) value;
			// A new BigDecimal of zero is built on each call, so the fallback object is never
			// shared between callers.
			return new BigDecimal(0);
		}
		
		[LineNumberTable(12)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NullableBigDecimal nullValue()
		{
			return new NullableBigDecimal( null );
		}
		
		[LineNumberTable(138)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NullableBigDecimal()
		{
		}
		
		[LineNumberTable(27)]
		public virtual BigDecimal getValue()
		{
			return (BigDecimal) value;
		}
		
		[LineNumberTable(134)]
		public virtual void setValue(BigDecimal value)
		{
			this.value = value;
		}
		
		[LineNumberTable(46)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override System.String toString()
		{
			// With no value this prints 0, the same text as a stored zero.
			return getValueOrDefault().toString();
		}
	}
}
