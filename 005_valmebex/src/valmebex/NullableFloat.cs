/*
 * Holds an optional float as a presence flag plus a raw value, unwrapping a java Float when it is
 * non-null. Only the float constructor, setValue and a non-null Float mark it present, and nothing
 * clears the mark.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using Object = java.lang.Object;
using Boolean = java.lang.Boolean;
using StringBuffer = java.lang.StringBuffer;
using Float = java.lang.Float;

namespace valmebex
{
	
	public class NullableFloat:Object
	{
		internal bool _hasValue;
		
		internal float _value;
		
		[LineNumberTable(136)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NullableFloat(Float value)
        {
			if (value != null)
			{
				_hasValue = true;
				_value = value.floatValue();
			}
		}
		
		[LineNumberTable(40)]
		public virtual bool getHasValue()
		{
			return _hasValue;
		}
		
		[LineNumberTable(129)]
		public virtual float getValueOrDefault()
		{
			if (_hasValue)
				return _value;
            // An empty holder reports 0.0f here, the same as a stored zero, so only hasValue tells
            // the two apart.
            return 0.0f;
		}
		
		[LineNumberTable(13)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NullableFloat nullValue()
		{
			return new NullableFloat( null );
		}
		
		[LineNumberTable(16)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NullableFloat()
		{
		}
		
		[LineNumberTable(137)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NullableFloat(float value)
        {
            _hasValue = true;
            _value = value;
		}
		
		[LineNumberTable(35)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool hasValue()
		{
			return getHasValue();
		}
		
		[LineNumberTable(45)]
		public virtual float getValue()
		{
			// The flag is not consulted, so an empty holder returns 0.0f, the field's default.
			return (System.Single)_value;
		}
		
		[LineNumberTable(131)]
        public virtual void setValue(float value)
        {
            _hasValue = true;
            _value = value;
		}

        [LineNumberTable(64)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.String toString()
        {
            // Formatting goes through java Float, so an empty holder prints 0.0 and special values
            // print the Java way, e.g. NaN or Infinity.
            return new Float(getValueOrDefault()).toString();
        }
	}
}
