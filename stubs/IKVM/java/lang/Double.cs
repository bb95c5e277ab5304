// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Double (the boxed double).
using System.Globalization;

namespace java.lang
{
    [global::System.Serializable]
    public sealed class Double : Number, Comparable
    {
        public const double MAX_VALUE = double.MaxValue;
        public const double MIN_VALUE = double.Epsilon;
        public const double POSITIVE_INFINITY = double.PositiveInfinity;
        public const double NEGATIVE_INFINITY = double.NegativeInfinity;
        public const double NaN = double.NaN;

        private readonly double value;

        public Double(double value)
        {
            this.value = value;
        }

        public static Double valueOf(double d) => new Double(d);

        public static Double valueOf(string s) => new Double(parseDouble(s));

        /// <summary>Java's parsing: blanks trimmed, "NaN"/"Infinity", a trailing d/D/f/F allowed.</summary>
        public static double parseDouble(string s)
        {
            if (s == null)
            {
                throw new NullPointerException();
            }
            string t = String.instancehelper_trim(s);
            switch (t)
            {
                case "NaN":
                case "+NaN":
                case "-NaN":
                    return double.NaN;
                case "Infinity":
                case "+Infinity":
                    return double.PositiveInfinity;
                case "-Infinity":
                    return double.NegativeInfinity;
            }
            if (t.Length > 0 && "dDfF".IndexOf(t[t.Length - 1]) >= 0)
            {
                t = t.Substring(0, t.Length - 1);
            }
            if (t.Length == 0 || !double.TryParse(t, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out double d))
            {
                throw new NumberFormatException(s.Length == 0 ? "empty String" : "For input string: \"" + s + "\"");
            }
            return d;
        }

        public static bool isNaN(double v) => double.IsNaN(v);

        public static bool isInfinite(double v) => double.IsInfinity(v);

        public static bool isFinite(double v) => !double.IsNaN(v) && !double.IsInfinity(v);

        public bool isNaN() => double.IsNaN(value);

        public bool isInfinite() => double.IsInfinity(value);

        public override int intValue() => IKVM.Runtime.ByteCodeHelper.d2i(value);

        public override long longValue() => IKVM.Runtime.ByteCodeHelper.d2l(value);

        public override float floatValue() => (float)value;

        public override double doubleValue() => value;

        public int compareTo(Double other) => compare(value, other.value);

        public int compareTo(object other) => compareTo((Double)other);

        public static int compare(double x, double y) => x.CompareTo(y);

        public static long doubleToLongBits(double d) => double.IsNaN(d) ? 0x7ff8000000000000L : global::System.BitConverter.DoubleToInt64Bits(d);

        public static long doubleToRawLongBits(double d) => global::System.BitConverter.DoubleToInt64Bits(d);

        public static double longBitsToDouble(long bits) => global::System.BitConverter.Int64BitsToDouble(bits);

        public static double max(double a, double b) => global::System.Math.Max(a, b);

        public static double min(double a, double b) => global::System.Math.Min(a, b);

        public static double sum(double a, double b) => a + b;

        public override bool equals(object obj) => obj is Double d && doubleToLongBits(d.value) == doubleToLongBits(value);

        public override int hashCode() => hashCode(value);

        public static int hashCode(double value) => Long.hashCode(doubleToLongBits(value));

        public override string toString() => toString(value);

        /// <summary>Java's text: "1.0", "0.001", "1.0E7", "1.0E-4", "NaN", "Infinity".</summary>
        public static string toString(double d)
        {
            return Format(d, d.ToString("R", CultureInfo.InvariantCulture));
        }

        internal static string Format(double d, string r)
        {
            if (double.IsNaN(d))
            {
                return "NaN";
            }
            if (double.IsPositiveInfinity(d))
            {
                return "Infinity";
            }
            if (double.IsNegativeInfinity(d))
            {
                return "-Infinity";
            }
            if (d == 0)
            {
                return 1 / d < 0 ? "-0.0" : "0.0";
            }
            double abs = global::System.Math.Abs(d);
            // significant digits and exponent of the shortest round-trip form
            string mantissa = r;
            int exp = 0;
            int e = r.IndexOfAny(new[] { 'E', 'e' });
            if (e >= 0)
            {
                mantissa = r.Substring(0, e);
                exp = int.Parse(r.Substring(e + 1), CultureInfo.InvariantCulture);
            }
            bool neg = mantissa.StartsWith("-");
            if (neg)
            {
                mantissa = mantissa.Substring(1);
            }
            int dot = mantissa.IndexOf('.');
            string intPart = dot >= 0 ? mantissa.Substring(0, dot) : mantissa;
            string fracPart = dot >= 0 ? mantissa.Substring(dot + 1) : "";
            string digits = (intPart + fracPart).TrimStart('0');
            int pointPos = intPart.Length + exp - ((intPart + fracPart).Length - (intPart + fracPart).TrimStart('0').Length);
            digits = digits.TrimEnd('0');
            if (digits.Length == 0)
            {
                digits = "0";
            }
            string sign = neg ? "-" : "";
            if (abs >= 1e-3 && abs < 1e7)
            {
                string ip;
                string fp;
                if (pointPos <= 0)
                {
                    ip = "0";
                    fp = new string('0', -pointPos) + digits;
                }
                else if (pointPos >= digits.Length)
                {
                    ip = digits + new string('0', pointPos - digits.Length);
                    fp = "0";
                }
                else
                {
                    ip = digits.Substring(0, pointPos);
                    fp = digits.Substring(pointPos);
                }
                return sign + ip + "." + fp;
            }
            string m = digits.Length == 1 ? digits + ".0" : digits.Substring(0, 1) + "." + digits.Substring(1);
            return sign + m + "E" + (pointPos - 1).ToString(CultureInfo.InvariantCulture);
        }
    }
}
