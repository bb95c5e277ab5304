/*
 * Mutable box for one int that can be shared between callers; the value starts at 0 unless passed
 * to the constructor, which goes through setValue.
 */
using System;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.runtime;

namespace valmebex
{
	/// <summary>
	/// A simple reference wrapper around an integer.
	/// </summary>
	public class IntegerHolder : java.lang.Object
	{

        private int _value;

        public virtual void setValue(int value)
		{
			_value = value;
		}
        
        public virtual int getValue()
		{
			return _value;
		}
        public IntegerHolder()
        {

        }

        public IntegerHolder(int value)
        {
            setValue(value);
        }
        #pragma warning disable 109
    }

}
