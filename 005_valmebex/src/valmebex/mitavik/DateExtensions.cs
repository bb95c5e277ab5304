/*
 * Provides static helpers that give java.util.Date the operations of the managed DateTime type:
 * building dates from parts or from tick counts, reading components, adding spans of time and
 * formatting. Ticks are counted at 10000 per millisecond from the origin field, so getTicks and
 * createDate(long) reverse each other down to whole milliseconds. The component getters turn
 * Date's zero-based month and 1900-based year into one-based months and full years.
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
    using java.text;
    
    /// <summary>
    /// Extends DateTime functionality.
    /// </summary>
    public class DateExtensions : java.lang.Object
    {
        /// <summary>
        /// The milliseconds of the managed date origin relative to the Java epoch.
        /// </summary>
        private static long origin = -62135596800000L;
        
        /// <summary>
        /// Both getUtcNow and getNow return the current instant, because a java.util.Date holds no
        /// time zone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(34)]
        public static java.util.Date getUtcNow()
        {
            return new java.util.Date();
        }
        
        /// <summary>
        /// Takes a one-based month and passes month - 1 to GregorianCalendar, whose months start at
        /// zero. For example, month 1 becomes 0, which is January.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 137, 130, 113, 113})]
        public static java.util.Date createDate(int year, int month, int day, int hour, int minute, int second)
        {
            var calendar = new GregorianCalendar(year, month - 1, day, hour, minute, second);
            calendar.setTimeZone(java.util.TimeZone.getTimeZone("UTC"));
            return calendar.getTime();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(52)]
        public static int getYear(java.util.Date date)
        {
            // Date.getYear counts from 1900, so a stored value of 124 gives 2024. This and the
            // other component getters read the date in the JVM's default time zone.
            return date.getYear() + 1900;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(56)]
        public static int getMonth(java.util.Date date)
        {
            // Date.getMonth is zero-based, so January, stored as 0, is returned as 1.
            return date.getMonth() + 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(60)]
        public static int getDay(java.util.Date date)
        {
            // Date.getDate gives the day of the month, already one-based.
            return date.getDate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(64)]
        public static int getHour(java.util.Date date)
        {
            return date.getHours();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(68)]
        public static int getMinute(java.util.Date date)
        {
            return date.getMinutes();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(72)]
        public static int getSecond(java.util.Date date)
        {
            return date.getSeconds();
        }
        
        /// <summary>
        /// The seconds are scaled by the constant for milliseconds per second, and the sum is
        /// truncated toward zero by the long cast, so fractions below one millisecond are dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(85)]
        public static java.util.Date addSeconds(java.util.Date date, double seconds)
        {
            return new java.util.Date((long)(date.getTime() + seconds * Constants.getMillisecondsPerSecond()));
        }

        /// <summary>
        /// Converts to ticks by measuring milliseconds from origin and multiplying by 10000. For
        /// example, a Date whose getTime is 0 gives (0 - (-62135596800000)) × 10000 =
        /// 621355968000000000.
        /// </summary>
        [LineNumberTable(new byte[] {159, 133, 98, 110})]
        public static long getTicks(java.util.Date date)
        {
            long time = date.getTime() - origin;
            return (long)(time * 10000.0);
        }

        /// <summary>
        /// The long cast truncates fractional milliseconds toward zero, so adding 1.9 moves the
        /// date forward by 1 ms.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(88)]
        public static java.util.Date addMilliseconds(java.util.Date date, double milliseconds)
        {
            return new java.util.Date((long)(date.getTime() + milliseconds));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(8)]
        public DateExtensions()
        {
        }

        /// <summary>
        /// Builds the date to whole seconds, then adds the milliseconds as a separate offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 136, 162, 111})]
        public static 
            java.util.Date createDate(int year, int month, int day, int hour, int minute, int second, 
                                      int millisecond)
        {
            java.util.Date date = DateExtensions.createDate(year, month, day, hour, minute, second);
            return DateExtensions.addMilliseconds(date, (double)millisecond);
        }

        /// <summary>
        /// Reverses getTicks. The integer division drops sub-millisecond ticks, so
        /// 621355968000009999 gives getTime 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(19)]
        public static java.util.Date createDate(long ticks)
        {
            return new java.util.Date(ticks / 10000L + DateExtensions.origin);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(31)]
        public static java.util.Date getNow()
        {
            return new java.util.Date();
        }
        
        /// <summary>
        /// Returns a copy of the same instant, because a Date has no zone to convert from.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(41)]
        public static java.util.Date toUniversalTime(java.util.Date date)
        {
            return new java.util.Date(date.getTime());
        }
        
        /// <summary>
        /// Formats with SimpleDateFormat after adjusting the format string: each T is quoted so
        /// that it prints as a literal, and each f becomes S, the fraction-of-second letter. Any
        /// remaining quoted T in the output is then turned back into a plain T. The provider
        /// argument is not read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 131, 98, 127, 71, 104})]
        public static 
            string toString(java.util.Date date, string format, valmebex.mitavik.IFormatProvider provider)
        {
            string escapedFormat = java.lang.String.instancehelper_replace(format, java.lang.CharSequence.Cast("T"), java.lang.CharSequence.Cast("'T'"));
            format = java.lang.String.instancehelper_replace(escapedFormat, java.lang.CharSequence.Cast("f"), java.lang.CharSequence.Cast("S"));
            // SimpleDateFormat formats in the default time zone.
            string text = new SimpleDateFormat(format).format(date);
            return java.lang.String.instancehelper_replace(text, java.lang.CharSequence.Cast("'T'"), java.lang.CharSequence.Cast("T"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(76)]
        public static int getMillisecond(java.util.Date date)
        {
            // Takes the remainder of the epoch milliseconds by 1000. The remainder keeps the sign
            // of getTime, so dates before 1970 give a value between -999 and 0.
            return (int)(date.getTime() % 1000L);
        }
        
        /// <summary>
        /// Hours and minutes are scaled by the matching constants and truncated toward zero, in the
        /// same way as addSeconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(79)]
        public static java.util.Date addHours(java.util.Date date, double hours)
        {
            return new java.util.Date((long)(date.getTime() + hours * Constants.getMillisecondsPerHour()));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(82)]
        public static java.util.Date addMinutes(java.util.Date date, double minutes)
        {
            return new java.util.Date((long)(date.getTime() + minutes * Constants.getMillisecondsPerMinute()));
        }
    }
}
