/*
 * Turns a java.lang.Integer into a string through its own toString. The overload that takes an
 * IFormatProvider ignores the provider, so both overloads return the same text whatever culture is
 * passed.
 */
#pragma warning disable 1591

namespace valmebex.mitavik
{
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

	public class IntegerExtensions : java.lang.Object
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(5)]
        public static System.String toString(java.lang.Integer i)
        {
            // A null argument throws NullReferenceException, because toString is called on it
            // directly.
            return i.toString();
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(3)]
        public IntegerExtensions()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(8)]
        public static System.String toString(java.lang.Integer i, IFormatProvider provider)
        {
            return i.toString();
        }
    }
}
