namespace valmebex.mitavik
{
    /// <summary>
    /// Converts between dates and ISO 8601 timestamps in UTC ("2024-01-31T12:34:56.789Z").
    /// </summary>
    public class Iso8601Timestamp : java.lang.Object
    {
        private static readonly global::System.DateTime __epoch = new global::System.DateTime(1970, 1, 1, 0, 0, 0, global::System.DateTimeKind.Utc);

        public static string dateTimeToIso8601(java.util.Date dateTime)
        {
            if (dateTime == null)
            {
                return null;
            }
            return __epoch.AddMilliseconds(dateTime.getTime()).ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", global::System.Globalization.CultureInfo.InvariantCulture);
        }

        public static java.util.Date iso8601ToDateTime(string iso8601)
        {
            if (iso8601 == null)
            {
                return null;
            }
            global::System.DateTime value = global::System.DateTime.Parse(iso8601, global::System.Globalization.CultureInfo.InvariantCulture,
                global::System.Globalization.DateTimeStyles.AdjustToUniversal | global::System.Globalization.DateTimeStyles.AssumeUniversal);
            return new java.util.Date((long)(value - __epoch).TotalMilliseconds);
        }
    }
}
