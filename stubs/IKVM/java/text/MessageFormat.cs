// Stand-in for the Java class library as IKVM exposes it to .NET: java.text.MessageFormat.format with {n} arguments and '' quoting.
namespace java.text
{
    public class MessageFormat : java.lang.Object
    {
        /// <summary>Replaces each {n} with argument n (numbers in the invariant form, null as "null"); text between single quotes is literal and '' is a quote.</summary>
        public static string format(string pattern, params object[] arguments)
        {
            var sb = new global::System.Text.StringBuilder();
            int i = 0;
            while (i < pattern.Length)
            {
                char c = pattern[i];
                if (c == '\'')
                {
                    if (i + 1 < pattern.Length && pattern[i + 1] == '\'')
                    {
                        sb.Append('\'');
                        i += 2;
                        continue;
                    }
                    int end = pattern.IndexOf('\'', i + 1);
                    if (end < 0)
                    {
                        sb.Append(pattern, i + 1, pattern.Length - i - 1);
                        break;
                    }
                    sb.Append(pattern, i + 1, end - i - 1);
                    i = end + 1;
                    continue;
                }
                if (c == '{')
                {
                    int end = pattern.IndexOf('}', i + 1);
                    if (end < 0)
                    {
                        throw new java.lang.IllegalArgumentException("Unmatched braces in the pattern.");
                    }
                    string spec = pattern.Substring(i + 1, end - i - 1);
                    int comma = spec.IndexOf(',');
                    int index;
                    if (!int.TryParse(comma < 0 ? spec.Trim() : spec.Substring(0, comma).Trim(), out index))
                    {
                        throw new java.lang.IllegalArgumentException("can't parse argument number: " + spec);
                    }
                    if (arguments == null || index >= arguments.Length)
                    {
                        sb.Append('{').Append(spec).Append('}');
                    }
                    else
                    {
                        object a = arguments[index];
                        sb.Append(a == null ? "null" : a is global::System.IFormattable f ? f.ToString(null, global::System.Globalization.CultureInfo.InvariantCulture) : a.ToString());
                    }
                    i = end + 1;
                    continue;
                }
                sb.Append(c);
                i++;
            }
            return sb.ToString();
        }
    }
}
