/*
 * Stateless IFormatProvider; getInvariantInfo builds a new instance on every call, and no instance
 * differs from another.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex
{
    public class DateTimeFormatInfo : java.lang.Object, IFormatProvider
    {
        [LineNumberTable(3)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTimeFormatInfo()
        {
        }

        [LineNumberTable(5)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTimeFormatInfo getInvariantInfo() => new DateTimeFormatInfo();
    }
}
