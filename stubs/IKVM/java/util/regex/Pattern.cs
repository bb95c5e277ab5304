// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.regex.Pattern, over .NET's Regex
// (Java's \Q...\E quoting and POSIX \p{...} classes translated; split follows Java's rules).
using System.Text;
using System.Text.RegularExpressions;

namespace java.util.regex
{
    [global::System.Serializable]
    public sealed class Pattern : java.lang.Object
    {
        public const int UNIX_LINES = 0x01;
        public const int CASE_INSENSITIVE = 0x02;
        public const int COMMENTS = 0x04;
        public const int MULTILINE = 0x08;
        public const int LITERAL = 0x10;
        public const int DOTALL = 0x20;
        public const int UNICODE_CASE = 0x40;

        private readonly string source;
        private readonly int patternFlags;
        internal readonly Regex regex;

        private Pattern(string pattern, int flags)
        {
            if (pattern == null)
            {
                throw new java.lang.NullPointerException();
            }
            source = pattern;
            patternFlags = flags;
            RegexOptions options = RegexOptions.CultureInvariant;
            if ((flags & CASE_INSENSITIVE) != 0)
            {
                options |= RegexOptions.IgnoreCase;
            }
            if ((flags & MULTILINE) != 0)
            {
                options |= RegexOptions.Multiline;
            }
            if ((flags & DOTALL) != 0)
            {
                options |= RegexOptions.Singleline;
            }
            if ((flags & COMMENTS) != 0)
            {
                options |= RegexOptions.IgnorePatternWhitespace;
            }
            string net = (flags & LITERAL) != 0 ? Regex.Escape(pattern) : Translate(pattern);
            try
            {
                regex = new Regex(net, options);
            }
            catch (global::System.ArgumentException e)
            {
                throw new PatternSyntaxException(e.Message, pattern, -1);
            }
        }

        private static string Translate(string p)
        {
            StringBuilder sb = new StringBuilder(p.Length);
            for (int i = 0; i < p.Length; i++)
            {
                char c = p[i];
                if (c == '\\' && i + 1 < p.Length)
                {
                    char n = p[i + 1];
                    if (n == 'Q')
                    {
                        int end = p.IndexOf("\\E", i + 2, global::System.StringComparison.Ordinal);
                        string lit = end < 0 ? p.Substring(i + 2) : p.Substring(i + 2, end - i - 2);
                        sb.Append(Regex.Escape(lit));
                        i = end < 0 ? p.Length : end + 1;
                        continue;
                    }
                    if ((n == 'p' || n == 'P') && i + 2 < p.Length && p[i + 2] == '{')
                    {
                        int close = p.IndexOf('}', i + 3);
                        if (close > 0)
                        {
                            string cls = Posix(p.Substring(i + 3, close - i - 3));
                            if (cls != null)
                            {
                                sb.Append(n == 'p' ? "[" + cls + "]" : "[^" + cls + "]");
                                i = close;
                                continue;
                            }
                        }
                    }
                    sb.Append(c).Append(n);
                    i++;
                    continue;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        private static string Posix(string name)
        {
            switch (name)
            {
                case "Lower": return "a-z";
                case "Upper": return "A-Z";
                case "ASCII": return "\\x00-\\x7F";
                case "Alpha": return "a-zA-Z";
                case "Digit": return "0-9";
                case "Alnum": return "a-zA-Z0-9";
                case "Punct": return "!-/:-@\\[-`{-~";
                case "Graph": return "!-~";
                case "Print": return " -~";
                case "Blank": return " \\t";
                case "Cntrl": return "\\x00-\\x1F\\x7F";
                case "XDigit": return "0-9a-fA-F";
                case "Space": return " \\t\\n\\x0B\\f\\r";
                default: return null;
            }
        }

        public static Pattern compile(string regex) => new Pattern(regex, 0);

        public static Pattern compile(string regex, int flags) => new Pattern(regex, flags);

        public static bool matches(string regex, java.lang.CharSequence input) => compile(regex).matcher(input).matches();

        public static string quote(string s) => "\\Q" + s.Replace("\\E", "\\E\\\\E\\Q") + "\\E";

        public Matcher matcher(java.lang.CharSequence input) => new Matcher(this, input.toString());

        public string pattern() => source;

        public int flags() => patternFlags;

        public string[] split(java.lang.CharSequence input) => split(input, 0);

        /// <summary>Java's split: no leading empty string for a zero-width match at 0, trailing empties dropped when limit is 0.</summary>
        public string[] split(java.lang.CharSequence input, int limit)
        {
            string s = input.toString();
            int index = 0;
            bool limited = limit > 0;
            global::System.Collections.Generic.List<string> list = new global::System.Collections.Generic.List<string>();
            for (Match m = regex.Match(s); m.Success; m = m.NextMatch())
            {
                if (!limited || list.Count < limit - 1)
                {
                    if (index == 0 && m.Index == 0 && m.Length == 0)
                    {
                        continue;
                    }
                    list.Add(s.Substring(index, m.Index - index));
                    index = m.Index + m.Length;
                }
                else
                {
                    break;
                }
            }
            if (index == 0)
            {
                return new[] { s };
            }
            list.Add(s.Substring(index));
            if (limit == 0)
            {
                int size = list.Count;
                while (size > 0 && list[size - 1].Length == 0)
                {
                    size--;
                }
                list.RemoveRange(size, list.Count - size);
            }
            return list.ToArray();
        }

        public override string toString() => source;
    }
}
