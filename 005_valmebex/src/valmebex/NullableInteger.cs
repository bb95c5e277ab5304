/*
 * Holds an optional int as a presence flag plus a raw value, unwrapping a java Integer when it is
 * non-null. Only the int constructor, setValue and a non-null Integer mark it present, and nothing
 * clears the mark.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using Object = java.lang.Object;
using Integer = java.lang.Integer;
using StringBuffer = java.lang.StringBuffer;

namespace valmebex
{
	public class NullableInteger:Object
	{
		internal bool _hasValue;
		
		internal int _value;
		
		[LineNumberTable(136)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NullableInteger(Integer value)
        {
			if (value != null)
			{
				_hasValue = true;
				_value = value.intValue();
			}
		}
		
		[LineNumberTable(41)]
		public virtual bool getHasValue()
		{
			return _hasValue;
		}
		
		[LineNumberTable(128)]
		public virtual int getValueOrDefault()
		{
			if (_hasValue)
				return _value;
			// An empty holder reports 0 here, the same as a stored zero, so only hasValue tells
			// the two apart.
			return 0;
		}
		
		[LineNumberTable(13)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NullableInteger nullValue()
		{
			return new NullableInteger( null );
		}
		
		[LineNumberTable(17)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NullableInteger()
		{
		}
		
		[LineNumberTable(137)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NullableInteger(int value)
        {
			_hasValue = true;
			_value = value;
		}
		
		[LineNumberTable(36)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool hasValue()
		{
			return getHasValue();
		}
		
		[LineNumberTable(46)]
		public virtual int getValue()
		{
			// The flag is not consulted, so an empty holder returns 0, the field's default.
			return _value;
		}
		
		[LineNumberTable(130)]
        public virtual void setValue(int value)
        {
			_hasValue = true;
			_value = value;
		}
		
		[LineNumberTable(65)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override System.String toString()
		{
			// Because it formats the defaulted value, an empty holder prints 0.
			return Integer.toString(getValueOrDefault());
		}
	}
}
