/*
 * Holds an optional long as a presence flag plus a raw value, unwrapping a java Long when it is
 * non-null. Only the long constructor, setValue and a non-null Long mark it present, and nothing
 * clears the mark.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using Object = java.lang.Object;
using Long = java.lang.Long;
using StringBuffer = java.lang.StringBuffer;

namespace valmebex
{
	public class NullableLong:Object
	{
		internal bool _hasValue;
		
		internal long _value;
		
		[LineNumberTable(136)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NullableLong(Long value)
        {
			if (value != null)
			{
				_hasValue = true;
				_value = value.longValue();
			}
		}
		
		[LineNumberTable(41)]
		public virtual bool getHasValue()
		{
			return _hasValue;
		}
		
		[LineNumberTable(128)]
		public virtual long getValueOrDefault()
		{
			if (_hasValue)
				return _value;
			// An empty holder reports 0L here, the same as a stored zero, so only hasValue tells
			// the two apart.
			return 0L;
		}
		
		[LineNumberTable(13)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NullableLong nullValue()
		{
			return new NullableLong( null );
		}
		
		[LineNumberTable(17)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NullableLong()
		{
		}
		
		[LineNumberTable(137)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NullableLong(long value)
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
		public virtual long getValue()
		{
			// The flag is not consulted, so an empty holder returns 0, the field's default.
			return _value;
		}
		
		[LineNumberTable(130)]
        public virtual void setValue(long value)
        {
            _hasValue = true;
            _value = value;
		}
		
		[LineNumberTable(65)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override System.String toString()
		{
            // Because it formats the defaulted value, an empty holder prints 0.
            return Long.toString(getValueOrDefault());
		}
	}
}
