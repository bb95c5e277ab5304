// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Date (milliseconds since the epoch).
using System.Globalization;

namespace java.util
{
    [global::System.Serializable]
    public class Date : java.lang.Object, java.lang.Cloneable, java.lang.Comparable
    {
        internal static readonly global::System.DateTime Epoch = new global::System.DateTime(1970, 1, 1, 0, 0, 0, global::System.DateTimeKind.Utc);

        private long fastTime;

        public Date() : this(java.lang.System.currentTimeMillis())
        {
        }

        /// <summary>Local time; year is counted from 1900 and month from 0, as in Java (months past 11 roll over).</summary>
        public Date(int year, int month, int date, int hrs, int min, int sec)
            : this(new global::System.DateTimeOffset(new global::System.DateTime(1900 + year, 1, 1, 0, 0, 0, global::System.DateTimeKind.Local)
                .AddMonths(month).AddDays(date - 1).AddHours(hrs).AddMinutes(min).AddSeconds(sec)).ToUnixTimeMilliseconds())
        {
        }

        public Date(long date)
        {
            fastTime = date;
        }

        public virtual long getTime() => fastTime;

        public virtual void setTime(long time) => fastTime = time;

        public virtual bool before(Date when) => fastTime < when.fastTime;

        public virtual bool after(Date when) => fastTime > when.fastTime;

        public virtual int compareTo(Date another) => java.lang.Long.compare(fastTime, another.fastTime);

        public virtual int compareTo(object o) => compareTo((Date)o);

        /// <summary>The year minus 1900, in local time (deprecated in Java, still called).</summary>
        public virtual int getYear() => ToLocal().Year - 1900;

        public virtual int getMonth() => ToLocal().Month - 1;

        public virtual int getDate() => ToLocal().Day;

        public virtual int getHours() => ToLocal().Hour;

        public virtual int getMinutes() => ToLocal().Minute;

        public virtual int getSeconds() => ToLocal().Second;

        /// <summary>The .NET UTC time of this date.</summary>
        public global::System.DateTime ToDateTime() => Epoch.AddMilliseconds(fastTime);

        private global::System.DateTime ToLocal() => ToDateTime().ToLocalTime();

        public override bool equals(object obj) => obj is Date d && d.getTime() == getTime();

        public override int hashCode() => (int)fastTime ^ (int)(fastTime >> 32);

        /// <summary>Java's form: "Sun Dec 13 14:25:50 UTC 2026" (local time, zone abbreviated as UTC or GMT+hh:mm).</summary>
        public override string toString()
        {
            global::System.DateTime local = ToLocal();
            global::System.TimeSpan offset = global::System.TimeZoneInfo.Local.GetUtcOffset(ToDateTime());
            string zone = offset == global::System.TimeSpan.Zero ? "UTC" : "GMT" + (offset < global::System.TimeSpan.Zero ? "-" : "+") + offset.ToString("hh\\:mm", CultureInfo.InvariantCulture);
            return local.ToString("ddd MMM dd HH:mm:ss ", CultureInfo.InvariantCulture) + zone + local.ToString(" yyyy", CultureInfo.InvariantCulture);
        }

        public new virtual object clone() => MemberwiseClone();
    }
}
