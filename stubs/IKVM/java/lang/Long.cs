// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Long (the boxed long).
using System.Globalization;

namespace java.lang
{
    [global::System.Serializable]
    public sealed class Long : Number, Comparable
    {
        public const long MAX_VALUE = long.MaxValue;
        public const long MIN_VALUE = long.MinValue;
        public const int SIZE = 64;
        public const int BYTES = 8;

        private readonly long value;

        public Long(long value)
        {
            this.value = value;
        }

        public static Long valueOf(long l)
        {
            return new Long(l);
        }

        public static Long valueOf(string s)
        {
            return new Long(parseLong(s));
        }

        public static long parseLong(string s)
        {
            return parseLong(s, 10);
        }

        public static long parseLong(string s, int radix)
        {
            return parse(s, radix, long.MinValue, long.MaxValue, "For input string: \"" + s + "\"" + (radix == 10 ? "" : " under radix " + radix));
        }

        // Java's integer parsing: optional '+'/'-', then at least one digit of the radix, within [min, max].
        internal static long parse(string s, int radix, long min, long max, string error)
        {
            if (s == null)
            {
                throw new NumberFormatException("Cannot parse null string: null");
            }
            if (radix < 2 || radix > 36 || s.Length == 0)
            {
                throw new NumberFormatException(s.Length == 0 ? "For input string: \"\"" : error);
            }
            int i = 0;
            bool negative = false;
            if (s[0] == '-' || s[0] == '+')
            {
                negative = s[0] == '-';
                i = 1;
                if (s.Length == 1)
                {
                    throw new NumberFormatException(error);
                }
            }
            global::System.Numerics.BigInteger acc = 0;
            for (; i < s.Length; i++)
            {
                int d = Character.digit(s[i], radix);
                if (d < 0)
                {
                    throw new NumberFormatException(error);
                }
                acc = acc * radix + d;
                if (acc > (global::System.Numerics.BigInteger)max + 1)
                {
                    throw new NumberFormatException(error);
                }
            }
            if (negative)
            {
                acc = -acc;
            }
            if (acc < min || acc > max)
            {
                throw new NumberFormatException(error);
            }
            return (long)acc;
        }

        internal static long decodeValue(string s, long min, long max)
        {
            if (s == null || s.Length == 0)
            {
                throw new NumberFormatException("Zero length string");
            }
            int i = 0;
            string sign = "";
            if (s[0] == '-' || s[0] == '+')
            {
                sign = s[0] == '-' ? "-" : "";
                i = 1;
            }
            int radix = 10;
            if (string.CompareOrdinal(s, i, "0x", 0, 2) == 0 || string.CompareOrdinal(s, i, "0X", 0, 2) == 0)
            {
                radix = 16;
                i += 2;
            }
            else if (string.CompareOrdinal(s, i, "#", 0, 1) == 0)
            {
                radix = 16;
                i += 1;
            }
            else if (s.Length > i + 1 && s[i] == '0')
            {
                radix = 8;
                i += 1;
            }
            string rest = s.Substring(i);
            if (rest.StartsWith("-") || rest.StartsWith("+"))
            {
                throw new NumberFormatException("Sign character in wrong position");
            }
            return parse(sign + rest, radix, min, max, "For input string: \"" + s + "\"");
        }

        public static Long decode(string s)
        {
            return new Long(decodeValue(s, long.MinValue, long.MaxValue));
        }

        public override int intValue() => (int)value;

        public override long longValue() => value;

        public override float floatValue() => value;

        public override double doubleValue() => value;

        public int compareTo(Long other) => compare(value, other.value);

        public int compareTo(object other) => compareTo((Long)other);

        public static int compare(long x, long y) => x < y ? -1 : (x == y ? 0 : 1);

        public static int signum(long i) => i > 0 ? 1 : i < 0 ? -1 : 0;

        public static long max(long a, long b) => global::System.Math.Max(a, b);

        public static long min(long a, long b) => global::System.Math.Min(a, b);

        public static long sum(long a, long b) => a + b;

        public override bool equals(object obj) => obj is Long l && l.value == value;

        public override int hashCode() => hashCode(value);

        public static int hashCode(long value) => (int)(value ^ (long)((ulong)value >> 32));

        public override string toString() => toString(value);

        public static string toString(long l) => l.ToString(CultureInfo.InvariantCulture);

        public static string toString(long l, int radix)
        {
            if (radix < 2 || radix > 36)
            {
                radix = 10;
            }
            if (radix == 10)
            {
                return toString(l);
            }
            bool negative = l < 0;
            global::System.Numerics.BigInteger v = global::System.Numerics.BigInteger.Abs(l);
            if (v.IsZero)
            {
                return "0";
            }
            global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
            while (!v.IsZero)
            {
                int d = (int)(v % radix);
                sb.Insert(0, Character.forDigit(d, radix));
                v /= radix;
            }
            if (negative)
            {
                sb.Insert(0, '-');
            }
            return sb.ToString();
        }

        public static string toHexString(long l) => ((ulong)l).ToString("x", CultureInfo.InvariantCulture);

        public static string toBinaryString(long l) => global::System.Convert.ToString(l, 2);

        public static string toOctalString(long l) => global::System.Convert.ToString(l, 8);
    }
}
