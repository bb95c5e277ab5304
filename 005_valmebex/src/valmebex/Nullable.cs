/*
 * Generic-style holder whose presence test is only a null check on the stored value. Storing null
 * and never storing anything therefore look the same. Subclasses cast value to their own type and
 * build typed accessors and defaults on this.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using Object = java.lang.Object;
using StringBuffer = java.lang.StringBuffer;

namespace valmebex
{
	
	[Signature("<T:Ljava/lang/Object;>Ljava/lang/Object;")]
	public class Nullable : Object
	{
		[Signature("TT;")]
		protected internal System.Object value;
		
		[LineNumberTable(12)]
		public virtual bool hasValue()
		{
			return (value != null)?true:false;
		}
		
		[LineNumberTable(141)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Nullable()
		{
			value = null;
		}
		
		[Signature("(TT;)V")]
		[LineNumberTable(140)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Nullable(System.Object value)
		{
			this.value = value;
		}
		
		[LineNumberTable(15)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool getHasValue()
		{
			return hasValue();
		}
	}
}
