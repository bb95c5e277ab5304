/*
 * Static helpers that turn a java.lang.Integer into a string via its own toString; the overload
 * taking an IFormatProvider does not use it and returns the same text.
 */
using System;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.runtime;

namespace valmebex
{
	public class IntegerExtensions : java.lang.Object
	{

        public static string toString(java.lang.Integer i)
        {
            return i.toString();
        }

        public static string toString(java.lang.Integer i, System.IFormatProvider provider)
        {
            return i.toString();
        }

        #pragma warning disable 109
    }

}
