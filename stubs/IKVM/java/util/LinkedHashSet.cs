// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.LinkedHashSet (insertion order).
namespace java.util
{
    [global::System.Serializable]
    public class LinkedHashSet : HashSet
    {
        public LinkedHashSet() : base(new LinkedHashMap())
        {
        }

        public LinkedHashSet(int initialCapacity) : base(new LinkedHashMap(initialCapacity))
        {
        }

        public LinkedHashSet(Collection c) : base(new LinkedHashMap())
        {
            addAll(c);
        }
    }
}
