/*
 * Supplies a stateless format provider for callers that need an IFormatProvider, such as
 * DateExtensions.toString.
 */
namespace valmebex.mitavik
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using java.lang;
    using System = global::System;
    using java.util;
    
    /// <summary>
    /// Mimics the .NET DateTimeFormatInfo class.
    /// </summary>
    public class DateTimeFormatInfo : java.lang.Object, valmebex.mitavik.IFormatProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(3)]
        public DateTimeFormatInfo()
        {
        }

        /// <summary>
        /// Builds a new instance on each call. Since the class has no fields, any two instances
        /// behave identically.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(5)]
        public static valmebex.mitavik.DateTimeFormatInfo getInvariantInfo()
        {
            return new valmebex.mitavik.DateTimeFormatInfo();
        }
    }
}
