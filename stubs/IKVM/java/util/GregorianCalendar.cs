// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.GregorianCalendar. The fields given
// to the constructor are kept, so setTimeZone resolves them again in the new zone (as Java does when the time
// has not been computed yet).
namespace java.util
{
    public class GregorianCalendar : Calendar
    {
        private readonly int[] fields;
        private TimeZone timeZone = TimeZone.getDefault();

        public GregorianCalendar()
        {
        }

        public GregorianCalendar(int year, int month, int dayOfMonth) : this(year, month, dayOfMonth, 0, 0, 0)
        {
        }

        public GregorianCalendar(int year, int month, int dayOfMonth, int hourOfDay, int minute, int second)
        {
            fields = new[] { year, month, dayOfMonth, hourOfDay, minute, second };
            resolve();
        }

        public TimeZone getTimeZone() => timeZone;

        public void setTimeZone(TimeZone value)
        {
            timeZone = value;
            if (fields != null)
            {
                resolve();
            }
        }

        private void resolve()
        {
            global::System.DateTime local = new global::System.DateTime(fields[0], 1, 1).AddMonths(fields[1]).AddDays(fields[2] - 1)
                .AddHours(fields[3]).AddMinutes(fields[4]).AddSeconds(fields[5]);
            global::System.DateTime utc = global::System.TimeZoneInfo.ConvertTimeToUtc(global::System.DateTime.SpecifyKind(local, global::System.DateTimeKind.Unspecified), timeZone.getZoneInfo());
            setTimeInMillis((long)(utc - new global::System.DateTime(1970, 1, 1, 0, 0, 0, global::System.DateTimeKind.Utc)).TotalMilliseconds);
        }
    }
}
