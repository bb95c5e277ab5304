// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.TimeZone over System.TimeZoneInfo.
namespace java.util
{
    public class TimeZone : java.lang.Object
    {
        private readonly string id;
        private readonly global::System.TimeZoneInfo zone;

        private TimeZone(string id, global::System.TimeZoneInfo zone)
        {
            this.id = id;
            this.zone = zone;
        }

        /// <summary>The zone with this id; an id that is not known gives GMT, as in Java.</summary>
        public static TimeZone getTimeZone(string id)
        {
            if (id == "UTC" || id == "GMT" || id == "Z")
            {
                return new TimeZone(id, global::System.TimeZoneInfo.Utc);
            }
            try
            {
                return new TimeZone(id, global::System.TimeZoneInfo.FindSystemTimeZoneById(id));
            }
            catch (global::System.Exception)
            {
                return new TimeZone("GMT", global::System.TimeZoneInfo.Utc);
            }
        }

        public static TimeZone getDefault() => new TimeZone(global::System.TimeZoneInfo.Local.Id, global::System.TimeZoneInfo.Local);

        public string getID() => id;

        /// <summary>The zone's offset from UTC in milliseconds at the given instant.</summary>
        public int getOffset(long date)
        {
            global::System.DateTime utc = new global::System.DateTime(1970, 1, 1, 0, 0, 0, global::System.DateTimeKind.Utc).AddMilliseconds(date);
            return (int)zone.GetUtcOffset(utc).TotalMilliseconds;
        }

        public int getRawOffset() => (int)zone.BaseUtcOffset.TotalMilliseconds;

        internal global::System.TimeZoneInfo getZoneInfo() => zone;
    }
}
