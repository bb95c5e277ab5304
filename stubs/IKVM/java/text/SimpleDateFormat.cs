// Stand-in for the Java class library as IKVM exposes it to .NET: java.text.SimpleDateFormat (formatting only), translating Java pattern letters to .NET's.
namespace java.text
{
    public class SimpleDateFormat : DateFormat
    {
        private readonly string pattern;

        public SimpleDateFormat(string pattern)
        {
            if (pattern == null)
            {
                throw new java.lang.NullPointerException();
            }
            this.pattern = pattern;
        }

        public virtual string toPattern() => pattern;

        /// <summary>Formats in the local time zone; quoted text stays literal.</summary>
        public override string format(java.util.Date date)
        {
            var utc = global::System.DateTimeOffset.FromUnixTimeMilliseconds(date.getTime());
            global::System.DateTimeOffset t = utc.ToLocalTime();
            var sb = new global::System.Text.StringBuilder();
            int i = 0;
            while (i < pattern.Length)
            {
                char c = pattern[i];
                if (c == '\'')
                {
                    int end = pattern.IndexOf('\'', i + 1);
                    if (end == i + 1)
                    {
                        sb.Append('\'');
                        i += 2;
                        continue;
                    }
                    if (end < 0)
                    {
                        throw new java.lang.IllegalArgumentException("Unterminated quote");
                    }
                    sb.Append(pattern, i + 1, end - i - 1);
                    i = end + 1;
                    continue;
                }
                if (!(c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z'))
                {
                    sb.Append(c);
                    i++;
                    continue;
                }
                int n = 1;
                while (i + n < pattern.Length && pattern[i + n] == c)
                {
                    n++;
                }
                sb.Append(Field(c, n, t));
                i += n;
            }
            return sb.ToString();
        }

        private static string Num(long v, int n) => v.ToString(global::System.Globalization.CultureInfo.InvariantCulture).PadLeft(n, '0');

        private static string Field(char c, int n, global::System.DateTimeOffset t)
        {
            var inv = global::System.Globalization.CultureInfo.InvariantCulture;
            switch (c)
            {
                case 'y':
                    return n == 2 ? Num(t.Year % 100, 2) : Num(t.Year, n);
                case 'M':
                    return n >= 4 ? t.ToString("MMMM", inv) : n == 3 ? t.ToString("MMM", inv) : Num(t.Month, n);
                case 'd':
                    return Num(t.Day, n);
                case 'H':
                    return Num(t.Hour, n);
                case 'h':
                    return Num(t.Hour % 12 == 0 ? 12 : t.Hour % 12, n);
                case 'm':
                    return Num(t.Minute, n);
                case 's':
                    return Num(t.Second, n);
                case 'S':
                    return Num(t.Millisecond, n);
                case 'a':
                    return t.Hour < 12 ? "AM" : "PM";
                case 'E':
                    return n >= 4 ? t.ToString("dddd", inv) : t.ToString("ddd", inv);
                case 'D':
                    return Num(t.DayOfYear, n);
                case 'Z':
                    return (t.Offset < global::System.TimeSpan.Zero ? "-" : "+") + t.Offset.ToString("hhmm", inv);
                case 'X':
                    return t.Offset == global::System.TimeSpan.Zero ? "Z" : (t.Offset < global::System.TimeSpan.Zero ? "-" : "+") + t.Offset.ToString(n >= 3 ? @"hh\:mm" : "hhmm", inv);
                case 'z':
                    return t.Offset == global::System.TimeSpan.Zero ? "UTC" : "GMT" + (t.Offset < global::System.TimeSpan.Zero ? "-" : "+") + t.Offset.ToString(@"hh\:mm", inv);
                default:
                    throw new java.lang.IllegalArgumentException("Illegal pattern character '" + c + "'");
            }
        }
    }
}
