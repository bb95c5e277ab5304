/*
 * Holds an optional bool as a presence flag plus a raw value instead of using the null-checked
 * base holder. The bool constructor, setValue and a non-null Boolean set the flag. The nullValue
 * factory and the no-argument constructor leave it false. No method clears the flag once it is
 * set.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using Object = java.lang.Object;
using Boolean = java.lang.Boolean;
using StringBuffer = java.lang.StringBuffer;

namespace valmebex
{
	public class NullableBoolean:Object
	{
		internal bool _hasValue;
		
		internal bool _value;
		
		[LineNumberTable(134)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NullableBoolean(Boolean value)
        {
			// A null Boolean leaves both fields at their default of false, which is the no-value
			// state.
			if (value != null)
			{
				_hasValue = true;
				_value = value.booleanValue();
			}
		}
		
		[LineNumberTable(135)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NullableBoolean(bool value)
        {
			_hasValue = true;
			_value = value;
		}
		
		[LineNumberTable(50)]
		public virtual bool getHasValue()
		{
			return _hasValue;
		}
		
		[LineNumberTable(126)]
		public virtual bool getValueOrDefault()
		{
			if (_hasValue)
				return _value;
			return false;
		}
		
		[LineNumberTable(13)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NullableBoolean nullValue()
		{
			return new NullableBoolean( null );
		}
		
		[LineNumberTable(18)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NullableBoolean trueValue()
		{
			return new NullableBoolean( true);
		}
		
		[LineNumberTable(23)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NullableBoolean falseValue()
		{
			return new NullableBoolean( false);
		}
		
		[LineNumberTable(26)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NullableBoolean()
		{
		}
		
		[LineNumberTable(45)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool hasValue()
		{
            return getHasValue();
        }
		
		[LineNumberTable(55)]
		public virtual bool getValue()
		{
			// The flag is not checked, so a holder with no value returns false here, as
			// getValueOrDefault does.
			return _value;
		}
		
		[LineNumberTable(127)]
		public virtual void setValue(bool value)
		{
            _hasValue = true;
            _value = value;
		}
		
		[LineNumberTable(124)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override System.String toString()
		{
			// Output is capitalised, and a holder with no value prints False exactly like a stored
			// false.
			if (getValueOrDefault())
				return "True";
			return "False";
		}
	}
}
