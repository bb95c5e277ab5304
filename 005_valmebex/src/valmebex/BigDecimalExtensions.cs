/*
 * Offers a static helper that returns a BigDecimal's own toString text, so callers get it without
 * calling the instance method themselves.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.math;

namespace valmebex
{
    public class BigDecimalExtensions : java.lang.Object
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(5)]
        public BigDecimalExtensions() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(7)]
        public static string toString(BigDecimal d)
        {
            // A null d is not checked first, so the call on it throws.
            return d.toString();
        }
    }
}
