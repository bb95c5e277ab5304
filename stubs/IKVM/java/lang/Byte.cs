// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Byte (the boxed byte).
using System.Globalization;

namespace java.lang
{
    [global::System.Serializable]
    public sealed class Byte : Number, Comparable
    {
        public const byte MAX_VALUE = 127;
        public const byte MIN_VALUE = unchecked((byte)-128);
        public const int SIZE = 8;

        private readonly byte value;

        public Byte(byte value)
        {
            this.value = value;
        }

        public static Byte valueOf(byte v) => new Byte(v);

        public static Byte valueOf(string s) => new Byte(parseByte(s));

        public static byte parseByte(string s) => parseByte(s, 10);

        public static byte parseByte(string s, int radix) => (byte)(sbyte)Long.parse(s, radix, sbyte.MinValue, sbyte.MaxValue, "Value out of range. Value:\"" + s + "\" Radix:" + radix);

        public override int intValue() => (sbyte)value;

        public override long longValue() => (sbyte)value;

        public override float floatValue() => (sbyte)value;

        public override double doubleValue() => (sbyte)value;

        public int compareTo(Byte other) => (sbyte)value - (sbyte)other.value;

        public int compareTo(object other) => compareTo((Byte)other);

        public static int compare(byte x, byte y) => (sbyte)x - (sbyte)y;

        public override bool equals(object obj) => obj is Byte o && o.value == value;

        public override int hashCode() => (sbyte)value;

        public override string toString() => toString(value);

        public static string toString(byte v) => ((sbyte)v).ToString(CultureInfo.InvariantCulture);
    }
}
