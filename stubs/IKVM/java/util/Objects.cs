// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Objects.
namespace java.util
{
    public static class Objects
    {
        public static bool equals(object a, object b)
        {
            return ReferenceEquals(a, b) || (a != null && a.Equals(b));
        }

        public static bool deepEquals(object a, object b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }
            if (a is global::System.Array x && b is global::System.Array y)
            {
                if (x.Length != y.Length)
                {
                    return false;
                }
                for (int i = 0; i < x.Length; i++)
                {
                    if (!deepEquals(x.GetValue(i), y.GetValue(i)))
                    {
                        return false;
                    }
                }
                return true;
            }
            return a.Equals(b);
        }

        public static int hashCode(object o)
        {
            return o == null ? 0 : java.lang.Object.instancehelper_hashCode(o);
        }

        /// <summary>Java's Arrays.hashCode over the values: 31 * h + hash(e), starting at 1.</summary>
        public static int hash(params object[] values)
        {
            if (values == null)
            {
                return 0;
            }
            int h = 1;
            foreach (object e in values)
            {
                h = unchecked(31 * h + hashCode(e));
            }
            return h;
        }

        public static string toString(object o)
        {
            return java.lang.String.valueOf(o);
        }

        public static string toString(object o, string nullDefault)
        {
            return o != null ? java.lang.String.valueOf(o) : nullDefault;
        }

        public static bool isNull(object o) => o == null;

        public static bool nonNull(object o) => o != null;

        public static object requireNonNull(object obj)
        {
            if (obj == null)
            {
                throw new java.lang.NullPointerException();
            }
            return obj;
        }

        public static object requireNonNull(object obj, string message)
        {
            if (obj == null)
            {
                throw new java.lang.NullPointerException(message);
            }
            return obj;
        }

        public static object requireNonNullElse(object obj, object defaultObj)
        {
            return obj ?? requireNonNull(defaultObj, "defaultObj");
        }
    }
}
