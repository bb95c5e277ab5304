// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Formatter (the format-string engine
// behind String.format / PrintStream.printf: %[index$][flags][width][.precision]conversion).
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace java.util
{
    public sealed class Formatter : java.lang.Object
    {
        private static readonly Regex Spec = new Regex(@"%(\d+\$)?([-#+ 0,(<]*)?(\d+)?(\.\d+)?([tT])?([a-zA-Z%])", RegexOptions.Compiled);

        private readonly StringBuilder sb = new StringBuilder();
        private readonly Locale locale;

        public Formatter()
        {
            locale = Locale.getDefault();
        }

        public Formatter(Locale l)
        {
            locale = l;
        }

        public Formatter format(string format, params object[] args)
        {
            sb.Append(Format(locale, format, args));
            return this;
        }

        public override string toString() => sb.ToString();

        internal static string Format(Locale l, string format, object[] args)
        {
            if (format == null)
            {
                throw new java.lang.NullPointerException();
            }
            args = args ?? new object[] { null };
            CultureInfo culture = l == null ? CultureInfo.InvariantCulture : l.toCultureInfo();
            StringBuilder result = new StringBuilder();
            int ordinary = 0;
            int last = -1;
            int pos = 0;
            while (pos < format.Length)
            {
                int pct = format.IndexOf('%', pos);
                if (pct < 0)
                {
                    result.Append(format, pos, format.Length - pos);
                    break;
                }
                result.Append(format, pos, pct - pos);
                Match m = Spec.Match(format, pct);
                if (!m.Success || m.Index != pct)
                {
                    throw new java.lang.IllegalArgumentException("Unknown format conversion in '" + format.Substring(pct) + "'");
                }
                pos = m.Index + m.Length;
                string flags = m.Groups[2].Value;
                int width = m.Groups[3].Success ? int.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture) : -1;
                int precision = m.Groups[4].Success ? int.Parse(m.Groups[4].Value.Substring(1), CultureInfo.InvariantCulture) : -1;
                bool upper = char.IsUpper(m.Groups[6].Value[0]);
                char conv = char.ToLowerInvariant(m.Groups[6].Value[0]);
                if (m.Groups[5].Success)
                {
                    throw new java.lang.UnsupportedOperationException("date/time conversions");
                }
                if (conv == 'n')
                {
                    result.Append(global::System.Environment.NewLine);
                    continue;
                }
                if (conv == '%')
                {
                    result.Append(Pad("%", width, flags.Contains("-"), false));
                    continue;
                }
                int index;
                if (m.Groups[1].Success)
                {
                    index = int.Parse(m.Groups[1].Value.TrimEnd('$'), CultureInfo.InvariantCulture) - 1;
                }
                else if (flags.Contains("<"))
                {
                    index = last;
                }
                else
                {
                    index = ordinary++;
                }
                if (index < 0 || index >= args.Length)
                {
                    throw new java.lang.IllegalArgumentException("Format specifier '" + m.Value + "'");
                }
                last = index;
                object arg = args[index];
                string text = Convert(conv, arg, flags, precision, culture);
                if (upper)
                {
                    text = text.ToUpperInvariant();
                }
                bool zeroPad = flags.Contains("0") && "dxofe".IndexOf(conv) >= 0;
                result.Append(Pad(text, width, flags.Contains("-"), zeroPad));
            }
            return result.ToString();
        }

        private static string Convert(char conv, object arg, string flags, int precision, CultureInfo culture)
        {
            switch (conv)
            {
                case 'b':
                {
                    string s = arg == null ? "false" : arg is bool b ? (b ? "true" : "false") : arg is java.lang.Boolean jb ? jb.toString() : "true";
                    return precision >= 0 && precision < s.Length ? s.Substring(0, precision) : s;
                }
                case 's':
                {
                    string s = java.lang.String.valueOf(arg);
                    return precision >= 0 && precision < s.Length ? s.Substring(0, precision) : s;
                }
                case 'h':
                    return arg == null ? "null" : java.lang.Integer.toHexString(java.lang.Object.instancehelper_hashCode(arg));
                case 'c':
                    if (arg == null)
                    {
                        return "null";
                    }
                    return arg is char ch ? ch.ToString() : char.ConvertFromUtf32(global::System.Convert.ToInt32(Unbox(arg)));
                case 'd':
                {
                    if (arg == null)
                    {
                        return "null";
                    }
                    object v = Unbox(arg);
                    if (!(v is int || v is long || v is short || v is byte || v is sbyte || v is global::System.Numerics.BigInteger))
                    {
                        throw new IllegalFormatConversionException("d != " + java.lang.Object.instancehelper_getClass(arg).getName());
                    }
                    global::System.Numerics.BigInteger n = v is global::System.Numerics.BigInteger bi ? bi : new global::System.Numerics.BigInteger(global::System.Convert.ToInt64(v, CultureInfo.InvariantCulture));
                    string s = global::System.Numerics.BigInteger.Abs(n).ToString(flags.Contains(",") ? "N0" : "D", flags.Contains(",") ? culture : CultureInfo.InvariantCulture);
                    return Sign(n.Sign < 0, s, flags);
                }
                case 'x':
                case 'o':
                {
                    if (arg == null)
                    {
                        return "null";
                    }
                    object v = Unbox(arg);
                    int bits = v is long ? 64 : v is short ? 16 : v is byte || v is sbyte ? 8 : 32;
                    long n = global::System.Convert.ToInt64(v, CultureInfo.InvariantCulture);
                    ulong u = bits == 64 ? (ulong)n : (ulong)n & ((1UL << bits) - 1);
                    string s = conv == 'x' ? u.ToString("x", CultureInfo.InvariantCulture) : global::System.Convert.ToString((long)u, 8);
                    if (flags.Contains("#"))
                    {
                        s = (conv == 'x' ? "0x" : "0") + s;
                    }
                    return s;
                }
                case 'f':
                case 'e':
                case 'g':
                {
                    if (arg == null)
                    {
                        return "null";
                    }
                    double d = global::System.Convert.ToDouble(Unbox(arg), CultureInfo.InvariantCulture);
                    if (double.IsNaN(d))
                    {
                        return "NaN";
                    }
                    if (double.IsInfinity(d))
                    {
                        return d > 0 ? (flags.Contains("+") ? "+Infinity" : "Infinity") : "-Infinity";
                    }
                    int p = precision < 0 ? 6 : precision;
                    string s;
                    if (conv == 'f')
                    {
                        s = global::System.Math.Abs(d).ToString((flags.Contains(",") ? "N" : "F") + p, flags.Contains(",") ? culture : CultureInfo.InvariantCulture);
                        if (!flags.Contains(",") && culture.NumberFormat.NumberDecimalSeparator != ".")
                        {
                            s = s.Replace(".", culture.NumberFormat.NumberDecimalSeparator);
                        }
                    }
                    else if (conv == 'e')
                    {
                        s = global::System.Math.Abs(d).ToString((p == 0 ? "0" : "0." + new string('0', p)) + "e+00", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        s = global::System.Math.Abs(d).ToString("G" + (p == 0 ? 1 : p), CultureInfo.InvariantCulture);
                    }
                    return Sign(d < 0 || (d == 0 && 1 / d < 0), s, flags);
                }
                default:
                    throw new UnknownFormatConversionException("Conversion = '" + conv + "'");
            }
        }

        private static object Unbox(object arg)
        {
            switch (arg)
            {
                case java.lang.Integer i: return i.intValue();
                case java.lang.Long l: return l.longValue();
                case java.lang.Short s: return s.shortValue();
                case java.lang.Byte b: return (sbyte)b.byteValue();
                case java.lang.Double d: return d.doubleValue();
                case java.lang.Float f: return f.floatValue();
                case java.lang.Character c: return c.charValue();
                default: return arg;
            }
        }

        private static string Sign(bool negative, string digits, string flags)
        {
            if (negative)
            {
                return flags.Contains("(") ? "(" + digits + ")" : "-" + digits;
            }
            if (flags.Contains("+"))
            {
                return "+" + digits;
            }
            return flags.Contains(" ") ? " " + digits : digits;
        }

        private static string Pad(string s, int width, bool left, bool zero)
        {
            if (width <= s.Length)
            {
                return s;
            }
            if (left)
            {
                return s.PadRight(width);
            }
            if (zero)
            {
                int signLen = s.Length > 0 && (s[0] == '-' || s[0] == '+' || s[0] == ' ' || s[0] == '(') ? 1 : 0;
                if (s.StartsWith("0x"))
                {
                    signLen = 2;
                }
                return s.Substring(0, signLen) + new string('0', width - s.Length) + s.Substring(signLen);
            }
            return s.PadLeft(width);
        }
    }
}
