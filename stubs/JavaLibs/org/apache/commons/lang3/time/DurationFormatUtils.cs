// Stand-in for Apache Commons Lang 3 (org.apache.commons.lang3.time.DurationFormatUtils): formatDuration(millis, format) with y M d H m s S tokens and 'literals'.
namespace org.apache.commons.lang3.time
{
    public class DurationFormatUtils
    {
        public static string formatDuration(long durationMillis, string format)
        {
            if (durationMillis < 0) throw new global::java.lang.IllegalArgumentException("durationMillis must not be negative");
            // token runs in order; the largest unit present takes the remainder of the larger ones
            var tokens = new System.Collections.Generic.List<string>();
            int i = 0;
            while (i < format.Length)
            {
                char c = format[i];
                if (c == '\'')
                {
                    int j = format.IndexOf('\'', i + 1);
                    if (j < 0) throw new global::java.lang.IllegalArgumentException("Unmatched quote in format: " + format);
                    tokens.Add("'" + format.Substring(i + 1, j - i - 1));
                    i = j + 1;
                    continue;
                }
                int k = i;
                while (k < format.Length && format[k] == c) k++;
                tokens.Add(format.Substring(i, k - i));
                i = k;
            }
            bool has(char ch) => tokens.Exists(t => t.Length > 0 && t[0] == ch);
            long rest = durationMillis;
            long years = 0, months = 0, days = 0, hours = 0, minutes = 0, seconds = 0, millis;
            if (has('d') || has('M') || has('y')) { days = rest / 86400000L; rest %= 86400000L; }
            if (has('H')) { hours = rest / 3600000L; rest %= 3600000L; } else if (has('d') || has('M') || has('y')) { }
            if (has('m')) { minutes = rest / 60000L; rest %= 60000L; }
            if (has('s')) { seconds = rest / 1000L; rest %= 1000L; }
            millis = rest;
            if (!has('H')) { minutes += hours * 60; }
            var sb = new System.Text.StringBuilder();
            foreach (var t in tokens)
            {
                if (t.StartsWith("'")) { sb.Append(t.Substring(1)); continue; }
                long v;
                switch (t[0])
                {
                    case 'y': v = years; break;
                    case 'M': v = months; break;
                    case 'd': v = days; break;
                    case 'H': v = hours; break;
                    case 'm': v = minutes; break;
                    case 's': v = seconds; break;
                    case 'S': v = millis; break;
                    default: sb.Append(t); continue;
                }
                sb.Append(v.ToString().PadLeft(t.Length, '0'));
            }
            return sb.ToString();
        }
    }
}
