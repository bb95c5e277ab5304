// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Boolean (the boxed boolean).
namespace java.lang
{
    [global::System.Serializable]
    public sealed class Boolean : Object, Comparable
    {
        public static readonly Boolean TRUE = new Boolean(true);
        public static readonly Boolean FALSE = new Boolean(false);

        private readonly bool value;

        public Boolean(bool value)
        {
            this.value = value;
        }

        public Boolean(string s)
        {
            value = parseBoolean(s);
        }

        public static Boolean valueOf(bool b)
        {
            return b ? TRUE : FALSE;
        }

        public static Boolean valueOf(string s)
        {
            return parseBoolean(s) ? TRUE : FALSE;
        }

        /// <summary>True only for "true" in any case; anything else (null too) is false.</summary>
        public static bool parseBoolean(string s)
        {
            return s != null && s.Equals("true", global::System.StringComparison.OrdinalIgnoreCase);
        }

        public bool booleanValue() => value;

        public int compareTo(Boolean other) => compare(value, other.value);

        public int compareTo(object other) => compareTo((Boolean)other);

        public static int compare(bool x, bool y) => x == y ? 0 : (x ? 1 : -1);

        public override bool equals(object obj) => obj is Boolean b && b.value == value;

        public override int hashCode() => value ? 1231 : 1237;

        public override string toString() => toString(value);

        public static string toString(bool b) => b ? "true" : "false";

        public static bool logicalAnd(bool a, bool b) => a && b;

        public static bool logicalOr(bool a, bool b) => a || b;
    }
}
