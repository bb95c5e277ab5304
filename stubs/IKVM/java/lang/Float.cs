// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Float (the boxed float).
using System.Globalization;

namespace java.lang
{
    [global::System.Serializable]
    public sealed class Float : Number, Comparable
    {
        public const float MAX_VALUE = float.MaxValue;
        public const float MIN_VALUE = float.Epsilon;
        public const float NaN = float.NaN;

        private readonly float value;

        public Float(float value)
        {
            this.value = value;
        }

        public static Float valueOf(float f) => new Float(f);

        public static Float valueOf(string s) => new Float(parseFloat(s));

        public static float parseFloat(string s) => (float)Double.parseDouble(s);

        public static bool isNaN(float v) => float.IsNaN(v);

        public override int intValue() => IKVM.Runtime.ByteCodeHelper.f2i(value);

        public override long longValue() => IKVM.Runtime.ByteCodeHelper.f2l(value);

        public override float floatValue() => value;

        public override double doubleValue() => value;

        public int compareTo(Float other) => compare(value, other.value);

        public int compareTo(object other) => compareTo((Float)other);

        public static int compare(float x, float y) => x.CompareTo(y);

        public static int floatToIntBits(float f) => float.IsNaN(f) ? 0x7fc00000 : global::System.BitConverter.ToInt32(global::System.BitConverter.GetBytes(f), 0);

        public static int floatToRawIntBits(float f) => global::System.BitConverter.ToInt32(global::System.BitConverter.GetBytes(f), 0);

        public static float intBitsToFloat(int bits) => global::System.BitConverter.ToSingle(global::System.BitConverter.GetBytes(bits), 0);

        public override bool equals(object obj) => obj is Float f && floatToIntBits(f.value) == floatToIntBits(value);

        public override int hashCode() => floatToIntBits(value);

        public override string toString() => toString(value);

        public static string toString(float f) => Double.Format(f, f.ToString("R", CultureInfo.InvariantCulture));
    }
}
