// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Calendar as the Gregorian calendar in the
// machine's local time zone. Fields set out of range roll over into the larger ones (lenient, as Java's default).
namespace java.util
{
    public class Calendar : java.lang.Object, java.lang.Cloneable
    {
        public const int ERA = 0;
        public const int YEAR = 1;
        public const int MONTH = 2;
        public const int WEEK_OF_YEAR = 3;
        public const int DATE = 5;
        public const int DAY_OF_MONTH = 5;
        public const int DAY_OF_YEAR = 6;
        public const int DAY_OF_WEEK = 7;
        public const int AM_PM = 9;
        public const int HOUR = 10;
        public const int HOUR_OF_DAY = 11;
        public const int MINUTE = 12;
        public const int SECOND = 13;
        public const int MILLISECOND = 14;

        public const int SUNDAY = 1;
        public const int MONDAY = 2;
        public const int TUESDAY = 3;
        public const int WEDNESDAY = 4;
        public const int THURSDAY = 5;
        public const int FRIDAY = 6;
        public const int SATURDAY = 7;

        public const int JANUARY = 0;
        public const int DECEMBER = 11;

        private static readonly global::System.DateTime Epoch = new global::System.DateTime(1970, 1, 1, 0, 0, 0, global::System.DateTimeKind.Utc);

        private long timeInMillis;
        private int firstDayOfWeek = SUNDAY;

        protected Calendar()
        {
            timeInMillis = java.lang.System.currentTimeMillis();
        }

        public static Calendar getInstance()
        {
            return new Calendar();
        }

        private global::System.DateTime Local()
        {
            return Epoch.AddMilliseconds(timeInMillis).ToLocalTime();
        }

        private void SetLocal(global::System.DateTime local)
        {
            var unspecified = global::System.DateTime.SpecifyKind(local, global::System.DateTimeKind.Local);
            timeInMillis = (long)(unspecified.ToUniversalTime() - Epoch).TotalMilliseconds;
        }

        public Date getTime() => new Date(timeInMillis);

        public void setTime(Date date) => timeInMillis = date.getTime();

        public long getTimeInMillis() => timeInMillis;

        public void setTimeInMillis(long millis) => timeInMillis = millis;

        public void setFirstDayOfWeek(int value) => firstDayOfWeek = value;

        public int getFirstDayOfWeek() => firstDayOfWeek;

        public int get(int field)
        {
            var d = Local();
            switch (field)
            {
                case ERA: return 1;
                case YEAR: return d.Year;
                case MONTH: return d.Month - 1;
                case DAY_OF_MONTH: return d.Day;
                case DAY_OF_YEAR: return d.DayOfYear;
                case DAY_OF_WEEK: return (int)d.DayOfWeek + 1;
                case AM_PM: return d.Hour < 12 ? 0 : 1;
                case HOUR: return d.Hour % 12;
                case HOUR_OF_DAY: return d.Hour;
                case MINUTE: return d.Minute;
                case SECOND: return d.Second;
                case MILLISECOND: return d.Millisecond;
                case WEEK_OF_YEAR: return global::System.Globalization.CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, global::System.Globalization.CalendarWeekRule.FirstDay, (global::System.DayOfWeek)(firstDayOfWeek - 1));
                default: throw new java.lang.ArrayIndexOutOfBoundsException("field " + field);
            }
        }

        /// <summary>Sets one field; the others keep their values and an out-of-range value rolls over (DAY_OF_WEEK moves within the current week).</summary>
        public void set(int field, int value)
        {
            var d = Local();
            switch (field)
            {
                case YEAR: SetLocal(d.AddYears(value - d.Year)); break;
                case MONTH:
                    {
                        int day = d.Day;
                        var first = new global::System.DateTime(d.Year, d.Month, 1, d.Hour, d.Minute, d.Second, d.Millisecond).AddMonths(value - (d.Month - 1));
                        SetLocal(first.AddDays(day - 1));
                        break;
                    }
                case DAY_OF_MONTH: SetLocal(d.AddDays(value - d.Day)); break;
                case DAY_OF_YEAR: SetLocal(d.AddDays(value - d.DayOfYear)); break;
                case DAY_OF_WEEK:
                    {
                        int current = (int)d.DayOfWeek + 1;
                        int offsetCurrent = (current - firstDayOfWeek + 7) % 7;
                        int offsetTarget = (value - firstDayOfWeek) % 7;
                        SetLocal(d.AddDays(offsetTarget - offsetCurrent));
                        break;
                    }
                case HOUR_OF_DAY: SetLocal(d.AddHours(value - d.Hour)); break;
                case HOUR: SetLocal(d.AddHours(value - d.Hour % 12)); break;
                case MINUTE: SetLocal(d.AddMinutes(value - d.Minute)); break;
                case SECOND: SetLocal(d.AddSeconds(value - d.Second)); break;
                case MILLISECOND: SetLocal(d.AddMilliseconds(value - d.Millisecond)); break;
                default: throw new java.lang.ArrayIndexOutOfBoundsException("field " + field);
            }
        }

        public void set(int year, int month, int date)
        {
            set(YEAR, year);
            set(MONTH, month);
            set(DAY_OF_MONTH, date);
        }

        public void add(int field, int amount)
        {
            var d = Local();
            switch (field)
            {
                case YEAR: SetLocal(d.AddYears(amount)); break;
                case MONTH: SetLocal(d.AddMonths(amount)); break;
                case DAY_OF_MONTH:
                case DAY_OF_YEAR:
                case DAY_OF_WEEK: SetLocal(d.AddDays(amount)); break;
                case WEEK_OF_YEAR: SetLocal(d.AddDays(7.0 * amount)); break;
                case HOUR_OF_DAY:
                case HOUR: timeInMillis += amount * 3600000L; break;
                case MINUTE: timeInMillis += amount * 60000L; break;
                case SECOND: timeInMillis += amount * 1000L; break;
                case MILLISECOND: timeInMillis += amount; break;
                default: throw new java.lang.ArrayIndexOutOfBoundsException("field " + field);
            }
        }

        public int getActualMaximum(int field)
        {
            var d = Local();
            switch (field)
            {
                case DAY_OF_MONTH: return global::System.DateTime.DaysInMonth(d.Year, d.Month);
                case DAY_OF_YEAR: return global::System.DateTime.IsLeapYear(d.Year) ? 366 : 365;
                case MONTH: return DECEMBER;
                case DAY_OF_WEEK: return SATURDAY;
                case HOUR_OF_DAY: return 23;
                case MINUTE: case SECOND: return 59;
                case MILLISECOND: return 999;
                default: throw new java.lang.ArrayIndexOutOfBoundsException("field " + field);
            }
        }

        public bool before(object when) => when is Calendar c && timeInMillis < c.timeInMillis;

        public bool after(object when) => when is Calendar c && timeInMillis > c.timeInMillis;

        public new virtual object clone() => MemberwiseClone();

        public override bool equals(object obj) => obj is Calendar c && c.timeInMillis == timeInMillis && c.firstDayOfWeek == firstDayOfWeek;

        public override int hashCode() => (int)timeInMillis ^ (int)(timeInMillis >> 32) ^ firstDayOfWeek;
    }
}
