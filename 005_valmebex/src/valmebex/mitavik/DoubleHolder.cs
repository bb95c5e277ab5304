/*
 * Wraps a mutable double so that code given the same holder can read and change one shared value.
 * The parameterless constructor leaves the value at the C# default of 0.0.
 */
using System;

using j = java;
using ji = java.io;
using jn = java.net;
using jt = java.text;
using jtc = java.util.concurrent;

namespace valmebex.mitavik
{
    /**
     * Will hold the value of a <c>double</c>. This type is useful for passing primitive types as references.
     */
    public class DoubleHolder : j.lang.Object
    {
        private double _value;

        [IKVM.Attributes.LineNumberTable(31)]
        public virtual void setValue(double value)
        {
            _value = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(
            new byte[] {
                159, 138, 98, 105
            })]
        public DoubleHolder()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(
            new byte[] {
                159, 136, 162, 105, 107
            })]
        public DoubleHolder(double value)
        {
            // Routes through the setter, so a subclass overriding setValue also sees the initial
            // value.
            setValue(value);
        }

        [IKVM.Attributes.LineNumberTable(37)]
        public virtual double getValue()
        {
            return _value;
        }
    }
}
