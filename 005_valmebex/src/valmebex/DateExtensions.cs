/*
 * Wraps java.util.Date so callers can work with one-based months, full years and 100-nanosecond
 * ticks counted from the start of year 1. The static constructor computes that starting point once
 * as `origin` in milliseconds, and both tick conversions shift by it. The other helpers add or
 * strip the Date offsets of 1900 for years and 1 for months, add time spans in milliseconds, or
 * format through SimpleDateFormat.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.text;
using java.util;
using System;
using System.Runtime.CompilerServices;

namespace valmebex
{
    public class DateExtensions : java.lang.Object
    {
        /// <summary>
        /// Milliseconds of local midnight at the start of year 1 in Date's epoch; stays 0 if the
        /// static constructor's call fails.
        /// </summary>
        private static long origin;

        [LineNumberTable(27)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Date getUtcNow() => new Date();

        /// <summary>
        /// Date.getYear counts from 1900, so a stored value of 124 comes back as 2024.
        /// </summary>
        [LineNumberTable(44)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int getYear(Date date) => date.getYear() + 1900;

        /// <summary>
        /// Date months run 0 to 11, so January's 0 becomes 1.
        /// </summary>
        [LineNumberTable(48)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int getMonth(Date date) => date.getMonth() + 1;

        [LineNumberTable(52)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int getDay(Date date) => date.getDate();

        [LineNumberTable(56)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int getHour(Date date) => date.getHours();

        [LineNumberTable(60)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int getMinute(Date date) => date.getMinutes();

        [LineNumberTable(64)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int getSecond(Date date) => date.getSeconds();

        /// <summary>
        /// Reverses the getYear and getMonth offsets, so year 1 and month 1 reach Date as -1899 and
        /// 0.
        /// </summary>
        [LineNumberTable(21)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Date createDate(int year, int month, int date, int hour, int minute, int second) =>
            new Date(year - 1900, month - 1, date, hour, minute, second);

        [LineNumberTable(6)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateExtensions()
        {
        }

        /// <summary>
        /// Ten thousand ticks make one millisecond and the division truncates, so 10000 gives
        /// origin + 1 ms, while 9999 gives origin itself.
        /// </summary>
        [LineNumberTable(17)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Date createDate(long ticks) => new Date(ticks / 10000L + origin);

        [LineNumberTable(24)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Date getNow() => new Date();

        /// <summary>
        /// Inverse of createDate(long): one millisecond after origin yields 10000 ticks.
        /// </summary>
        [LineNumberTable(new byte[] {159, 135, 130, 110})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long getTicks(Date date)
        {
            long elapsed = date.getTime() - origin;
            return (long)(elapsed * 10000d);
        }

        /// <summary>
        /// A Date holds an instant with no zone, so this returns a copy with the same millisecond
        /// value.
        /// </summary>
        [LineNumberTable(34)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Date toUniversalTime(Date date) => new Date(date.getTime());

        [LineNumberTable(new byte[] {159, 133, 130, 127, 71, 104})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string toString(Date date, string format, IFormatProvider provider)
        {
            // Quoting T makes SimpleDateFormat print it as a literal instead of reading it as a
            // pattern letter, and f becomes S, its millisecond field.
            format = format.Replace("T", "'T'").Replace("f", "S");
            SimpleDateFormat formatter = new SimpleDateFormat(format);
            return formatter.format(date).Replace("'T'", "T");
        }

        /// <summary>
        /// The product is truncated toward zero, so 1.5 seconds adds 1500 ms and 0.0004 seconds
        /// adds nothing.
        /// </summary>
        [LineNumberTable(67)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Date addSeconds(Date date, double seconds) =>
            new Date(date.getTime() + (long)(seconds * 1000d));

        /// <summary>
        /// The fraction is dropped, so 2.9 adds 2 ms.
        /// </summary>
        [LineNumberTable(70)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Date addMilliseconds(Date date, double milliseconds) =>
            new Date(date.getTime() + (long)milliseconds);

        [LineNumberTable(new byte[] {159, 140, 162, 191, 14, 35, 130})]
        static DateExtensions()
        {
            try
            {
                origin = createDate(1, 1, 1, 0, 0, 0).getTime();
            }
            catch (Exception ex)
            {
                // Errors that map to java.lang.Exception are swallowed and leave origin at 0;
                // others are rethrown.
                if (ByteCodeHelper.MapException<java.lang.Exception>(ex,
                        ByteCodeHelper.MapFlags.None) == null)
                    throw;
            }
        }
    }
}
