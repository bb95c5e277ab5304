/*
 * Holds an optional double as a presence flag plus a raw value, unwrapping a java Double when it
 * is non-null. Only the double constructor, setValue and a non-null Double mark it present, and
 * nothing clears the mark.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using Object = java.lang.Object;
using Boolean = java.lang.Boolean;
using StringBuffer = java.lang.StringBuffer;
using Double = java.lang.Double;

namespace valmebex
{
	public class NullableDouble:Object
	{
		internal bool _hasValue;
		
		internal double _value;
		
		[LineNumberTable(136)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NullableDouble(Double value)
        {
			if (value != null)
			{
				_hasValue = true;
				_value = value.doubleValue();
			}
		}
		
		[LineNumberTable(40)]
		public virtual bool getHasValue()
		{
			return _hasValue;
		}
		
		[LineNumberTable(129)]
		public virtual double getValueOrDefault()
		{
			if (_hasValue)
				return _value;
            // An empty holder reports 0.0 here, the same as a stored zero, so only hasValue tells
            // the two apart.
            return 0.0d;
		}
		
		[LineNumberTable(13)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NullableDouble nullValue()
		{
			return new NullableDouble( null );
		}
		
		[LineNumberTable(16)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NullableDouble()
		{
		}
		
		[LineNumberTable(137)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NullableDouble(double value)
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
		public virtual double getValue()
		{
			// The flag is not consulted, so an empty holder returns 0.0, the field's default.
			return (System.Double)_value;
		}
		
		[LineNumberTable(131)]
        public virtual void setValue(double value)
        {
            _hasValue = true;
            _value = value;
		}

        [LineNumberTable(64)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.String toString()
        {
            // Formatting goes through java Double, so an empty holder prints 0.0 and special
            // values print the Java way, e.g. NaN or Infinity.
            return new Double(getValueOrDefault()).toString();
		}
	}
}
