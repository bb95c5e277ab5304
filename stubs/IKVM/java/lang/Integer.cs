// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Integer (the boxed int).
using System.Globalization;

namespace java.lang
{
    [global::System.Serializable]
    public sealed class Integer : Number, Comparable
    {
        public const int MAX_VALUE = int.MaxValue;
        public const int MIN_VALUE = int.MinValue;
        public const int SIZE = 32;
        public const int BYTES = 4;

        private readonly int value;

        public Integer(int value)
        {
            this.value = value;
        }

        public Integer(string s)
        {
            value = parseInt(s);
        }

        public static Integer valueOf(int i)
        {
            return new Integer(i);
        }

        public static Integer valueOf(string s)
        {
            return new Integer(parseInt(s));
        }

        public static Integer valueOf(string s, int radix)
        {
            return new Integer(parseInt(s, radix));
        }

        public static int parseInt(string s)
        {
            return parseInt(s, 10);
        }

        /// <summary>Java's rules: an optional sign, then digits of the radix only (no blanks); else NumberFormatException.</summary>
        public static int parseInt(string s, int radix)
        {
            long v = Long.parse(s, radix, int.MinValue, int.MaxValue, "For input string: \"" + s + "\"" + (radix == 10 ? "" : " under radix " + radix));
            return (int)v;
        }

        public static Integer decode(string s)
        {
            return new Integer((int)Long.decodeValue(s, int.MinValue, int.MaxValue));
        }

        public override int intValue() => value;

        public override long longValue() => value;

        public override float floatValue() => value;

        public override double doubleValue() => value;

        public int compareTo(Integer other) => compare(value, other.value);

        public int compareTo(object other) => compareTo((Integer)other);

        public static int compare(int x, int y) => x < y ? -1 : (x == y ? 0 : 1);

        public static int signum(int i) => i > 0 ? 1 : i < 0 ? -1 : 0;

        public static int max(int a, int b) => global::System.Math.Max(a, b);

        public static int min(int a, int b) => global::System.Math.Min(a, b);

        public static int sum(int a, int b) => a + b;

        public override bool equals(object obj) => obj is Integer i && i.value == value;

        public override int hashCode() => value;

        public static int hashCode(int value) => value;

        public override string toString() => toString(value);

        public static string toString(int i) => i.ToString(CultureInfo.InvariantCulture);

        public static string toString(int i, int radix) => Long.toString(i, radix);

        public static string toHexString(int i) => ((uint)i).ToString("x", CultureInfo.InvariantCulture);

        public static string toOctalString(int i) => global::System.Convert.ToString(i, 8);

        public static string toBinaryString(int i) => global::System.Convert.ToString(i, 2);

        public static int bitCount(int i)
        {
            uint u = (uint)i;
            int c = 0;
            while (u != 0)
            {
                c += (int)(u & 1);
                u >>= 1;
            }
            return c;
        }

        public static int reverseBytes(int i)
        {
            uint u = (uint)i;
            return (int)((u >> 24) | ((u >> 8) & 0xFF00) | ((u << 8) & 0xFF0000) | (u << 24));
        }

        public static int numberOfLeadingZeros(int i)
        {
            if (i == 0)
            {
                return 32;
            }
            int n = 0;
            uint u = (uint)i;
            while ((u & 0x80000000) == 0)
            {
                n++;
                u <<= 1;
            }
            return n;
        }

        public static int numberOfTrailingZeros(int i)
        {
            if (i == 0)
            {
                return 32;
            }
            int n = 0;
            uint u = (uint)i;
            while ((u & 1) == 0)
            {
                n++;
                u >>= 1;
            }
            return n;
        }
    }
}
