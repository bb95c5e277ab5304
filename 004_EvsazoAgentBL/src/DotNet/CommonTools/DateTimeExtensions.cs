using System;

namespace Evsazo.Agent.BL.DotNet.CommonTools
{
    /// <summary>
    /// Provides extension methods for converting between DateTime values and various time formats,
    /// including Unix timestamps (seconds and milliseconds) and Java's Date class representation.
    /// </summary>
    internal static class DateTimeExtensions
    {
        /// <summary>
        /// Converts a DateTime value to Unix time represented as seconds since 1970-01-01T00:00:00.000 Z (the Unix epoch).
        /// </summary>
        /// <param name="dateTime">The DateTime value to convert.</param>
        /// <returns>The Unix timestamp in seconds.</returns>
        /// <example>
        /// <code>
        /// DateTime dt = new DateTime(2025, 3, 15, 12, 30, 0, DateTimeKind.Utc);
        /// long unixTime = dt.ToUnixTime(); // Returns 1742041800 (seconds since epoch)
        /// </code>
        /// </example>
        public static long ToUnixTime(this DateTime dateTime)
        {
            // The cast treats Local and Unspecified kinds as local time, so only Utc values
            // convert with no offset applied. Example: 12:30 Utc gives 1742041800.
            return ((DateTimeOffset)dateTime).ToUnixTimeSeconds();
        }

        /// <summary>
        /// Converts a DateTime value to Unix time represented in milliseconds since 1970-01-01T00:00:00.000 Z (the Unix epoch).
        /// </summary>
        /// <param name="dateTime">The DateTime value to convert.</param>
        /// <returns>The Unix timestamp in milliseconds.</returns>
        /// <example>
        /// <code>
        /// DateTime dt = new DateTime(2025, 3, 15, 12, 30, 0, 500, DateTimeKind.Utc);
        /// long unixTimeMs = dt.ToUnixTimeMs(); // Returns 1742041800500 (milliseconds since epoch)
        /// </code>
        /// </example>
        public static long ToUnixTimeMs(this DateTime dateTime)
        {
            // The same kind rule applies here. Ticks below one millisecond are dropped.
            return ((DateTimeOffset)dateTime).ToUnixTimeMilliseconds();
        }

        /// <summary>
        /// Converts a DateTime value to a Java java.util.Date object.
        /// </summary>
        /// <param name="dateTime">The DateTime value to convert.</param>
        /// <returns>A Java java.util.Date object representing the same point in time.</returns>
        /// <remarks>
        /// This method uses the Unix time in milliseconds as an intermediate representation.
        /// </remarks>
        /// <example>
        /// <code>
        /// DateTime dt = DateTime.Now;
        /// java.util.Date javaDate = dt.ToJavaDate();
        /// </code>
        /// </example>
        public static java.util.Date ToJavaDate(this DateTime dateTime)
        {
            // The Java Date keeps only millisecond precision, taken from the Unix milliseconds.
            return new java.util.Date(dateTime.ToUnixTimeMs());
        }

        /// <summary>
        /// Creates a DateTime from a Unix time value (seconds since 1970-01-01T00:00:00.000 Z).
        /// </summary>
        /// <param name="unixTimeSeconds">The Unix timestamp in seconds.</param>
        /// <returns>A DateTime object with the same point in time, in local time.</returns>
        /// <example>
        /// <code>
        /// long unixTime = 1742041800; // March 15, 2025 12:30:00 UTC
        /// DateTime dt = DateTimeExtensions.FromUnixTime(unixTime);
        /// </code>
        /// </example>
        public static DateTime FromUnixTime(long unixTimeSeconds)
        {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The result has Local kind, so ToUnixTime on it gives back the same seconds.
            return epoch.AddSeconds(unixTimeSeconds).ToLocalTime();
        }
    }
}
