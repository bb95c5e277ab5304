// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Collections.
namespace java.util
{
    public static class Collections
    {
        public static readonly List EMPTY_LIST = new EmptyList();

        public static List emptyList() => EMPTY_LIST;

        public static bool addAll(Collection c, params object[] elements)
        {
            bool result = false;
            foreach (object e in elements)
            {
                result |= c.add(e);
            }
            return result;
        }

        public static void reverse(List list)
        {
            int n = list.size();
            for (int i = 0, j = n - 1; i < j; i++, j--)
            {
                object t = list.get(i);
                list.set(i, list.get(j));
                list.set(j, t);
            }
        }

        [global::System.Serializable]
        private sealed class EmptyList : AbstractList, RandomAccess
        {
            public override int size() => 0;

            public override object get(int index)
            {
                throw new java.lang.IndexOutOfBoundsException("Index: " + index);
            }
        }
    }
}
