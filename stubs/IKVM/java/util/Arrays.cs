// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Arrays.
namespace java.util
{
    public static class Arrays
    {
        /// <summary>A fixed-size list backed by the array: set writes through, add/remove are unsupported.</summary>
        public static List asList(params object[] a)
        {
            return new ArrayView(a);
        }

        public static byte[] copyOfRange(byte[] original, int from, int to) => CopyOfRange(original, from, to);

        public static int[] copyOfRange(int[] original, int from, int to) => CopyOfRange(original, from, to);

        public static short[] copyOfRange(short[] original, int from, int to) => CopyOfRange(original, from, to);

        public static long[] copyOfRange(long[] original, int from, int to) => CopyOfRange(original, from, to);

        public static char[] copyOfRange(char[] original, int from, int to) => CopyOfRange(original, from, to);

        public static object[] copyOfRange(object[] original, int from, int to) => CopyOfRange(original, from, to);

        public static float[] copyOfRange(float[] original, int from, int to) => CopyOfRange(original, from, to);

        public static double[] copyOfRange(double[] original, int from, int to) => CopyOfRange(original, from, to);

        public static bool[] copyOfRange(bool[] original, int from, int to) => CopyOfRange(original, from, to);

        private static T[] CopyOfRange<T>(T[] original, int from, int to)
        {
            int newLength = to - from;
            if (newLength < 0)
            {
                throw new java.lang.IllegalArgumentException(from + " > " + to);
            }
            if (from < 0 || from > original.Length)
            {
                throw new java.lang.ArrayIndexOutOfBoundsException(from.ToString());
            }
            T[] copy = (T[])global::System.Array.CreateInstance(original.GetType().GetElementType(), newLength);
            global::System.Array.Copy(original, from, copy, 0, global::System.Math.Min(original.Length - from, newLength));
            return copy;
        }

        public static byte[] copyOf(byte[] original, int newLength) => CopyOfRange(original, 0, newLength);

        public static int[] copyOf(int[] original, int newLength) => CopyOfRange(original, 0, newLength);

        public static short[] copyOf(short[] original, int newLength) => CopyOfRange(original, 0, newLength);

        public static float[] copyOf(float[] original, int newLength) => CopyOfRange(original, 0, newLength);

        public static bool[] copyOf(bool[] original, int newLength) => CopyOfRange(original, 0, newLength);

        public static object[] copyOf(object[] original, int newLength) => CopyOfRange(original, 0, newLength);

        public static void fill(byte[] a, byte val) => Fill(a, 0, a.Length, val);

        public static void fill(int[] a, int val) => Fill(a, 0, a.Length, val);

        public static void fill(short[] a, short val) => Fill(a, 0, a.Length, val);

        public static void fill(long[] a, long val) => Fill(a, 0, a.Length, val);

        public static void fill(char[] a, char val) => Fill(a, 0, a.Length, val);

        public static void fill(bool[] a, bool val) => Fill(a, 0, a.Length, val);

        public static void fill(object[] a, object val) => Fill(a, 0, a.Length, val);

        public static void fill(byte[] a, int fromIndex, int toIndex, byte val) => Fill(a, fromIndex, toIndex, val);

        public static void fill(int[] a, int fromIndex, int toIndex, int val) => Fill(a, fromIndex, toIndex, val);

        private static void Fill<T>(T[] a, int fromIndex, int toIndex, T val)
        {
            if (fromIndex > toIndex)
            {
                throw new java.lang.IllegalArgumentException("fromIndex(" + fromIndex + ") > toIndex(" + toIndex + ")");
            }
            if (fromIndex < 0 || toIndex > a.Length)
            {
                throw new java.lang.ArrayIndexOutOfBoundsException();
            }
            for (int i = fromIndex; i < toIndex; i++)
            {
                a[i] = val;
            }
        }

        public static bool equals(byte[] a, byte[] b) => ArrEquals(a, b);

        public static bool equals(int[] a, int[] b) => ArrEquals(a, b);

        public static bool equals(char[] a, char[] b) => ArrEquals(a, b);

        public static bool equals(object[] a, object[] b) => ArrEquals(a, b);

        private static bool ArrEquals<T>(T[] a, T[] b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (a == null || b == null || a.Length != b.Length)
            {
                return false;
            }
            for (int i = 0; i < a.Length; i++)
            {
                if (!Objects.equals(a[i], b[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public static int hashCode(byte[] a)
        {
            if (a == null)
            {
                return 0;
            }
            int h = 1;
            foreach (byte e in a)
            {
                h = unchecked(31 * h + (sbyte)e);
            }
            return h;
        }

        public static int hashCode(object[] a)
        {
            return a == null ? 0 : Objects.hash(a);
        }

        public static string toString(object[] a)
        {
            if (a == null)
            {
                return "null";
            }
            return new ArrayView(a).toString();
        }

        [global::System.Serializable]
        private sealed class ArrayView : AbstractList, RandomAccess
        {
            private readonly object[] a;

            internal ArrayView(object[] array)
            {
                a = array ?? throw new java.lang.NullPointerException();
            }

            public override int size() => a.Length;

            public override object get(int index) => a[index];

            public override object set(int index, object element)
            {
                object old = a[index];
                a[index] = element;
                return old;
            }

            public override object[] toArray() => (object[])a.Clone();
        }
    }
}
