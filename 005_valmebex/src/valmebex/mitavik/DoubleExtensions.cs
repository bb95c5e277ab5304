using System;

using j = java;
using ji = java.io;
using jn = java.net;
using jt = java.text;
using jtc = java.util.concurrent;

namespace valmebex.mitavik
{
    /**
     * Provides some additional methods for the <c>double</c> class to make working with it easier.
     */
    public class DoubleExtensions : j.lang.Object
    {
        /**
         * Returns the specified instance as a <c>string</c>. The default format is used.
         * 
         * @param d The instance of double to convert.
         * @return The double as a string.
         */
        [IKVM.Attributes.LineNumberTable(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string toString(j.lang.Double d)
        {
            // Uses Java's Double formatting: 100 gives "100.0" and 12345678 gives "1.2345678E7". A
            // null d throws.
            return d.toString();
        }

        /// <summary>
        /// Only the static members are used, and an instance carries no state.
        /// </summary>
        [IKVM.Attributes.LineNumberTable(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DoubleExtensions()
        {
        }
    }
}
