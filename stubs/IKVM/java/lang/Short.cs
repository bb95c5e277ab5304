// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Short (the boxed short).
using System.Globalization;

namespace java.lang
{
    [global::System.Serializable]
    public sealed class Short : Number, Comparable
    {
        public const short MAX_VALUE = short.MaxValue;
        public const short MIN_VALUE = short.MinValue;
        public const int SIZE = 16;

        private readonly short value;

        public Short(short value)
        {
            this.value = value;
        }

        public static Short valueOf(short v) => new Short(v);

        public static Short valueOf(string s) => new Short(parseShort(s));

        public static short parseShort(string s) => parseShort(s, 10);

        public static short parseShort(string s, int radix) => (short)Long.parse(s, radix, MIN_VALUE, MAX_VALUE, "Value out of range. Value:\"" + s + "\" Radix:" + radix);

        public override int intValue() => value;

        public override long longValue() => value;

        public override float floatValue() => value;

        public override double doubleValue() => value;

        public int compareTo(Short other) => value - other.value;

        public int compareTo(object other) => compareTo((Short)other);

        public static int compare(short x, short y) => x - y;

        public override bool equals(object obj) => obj is Short o && o.value == value;

        public override int hashCode() => value;

        public override string toString() => toString(value);

        public static string toString(short v) => v.ToString(CultureInfo.InvariantCulture);
    }
}
