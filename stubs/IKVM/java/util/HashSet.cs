// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.HashSet, backed by a HashMap as in Java.
namespace java.util
{
    [global::System.Serializable]
    public class HashSet : AbstractSet, Set, java.lang.Cloneable
    {
        private static readonly object Present = new object();
        private HashMap map;

        public HashSet()
        {
            map = new HashMap();
        }

        public HashSet(int initialCapacity)
        {
            map = new HashMap(initialCapacity);
        }

        public HashSet(Collection c)
        {
            map = new HashMap(global::System.Math.Max((int)(c.size() / .75f) + 1, 16));
            addAll(c);
        }

        internal HashSet(HashMap backing)
        {
            map = backing;
        }

        public override Iterator iterator() => map.keySet().iterator();

        public override int size() => map.size();

        public override bool isEmpty() => map.isEmpty();

        public override bool contains(object o) => map.containsKey(o);

        public override bool add(object e) => map.put(e, Present) == null;

        public override bool remove(object o) => map.remove(o) == Present;

        public override void clear() => map.clear();

        public virtual object clone()
        {
            HashSet s = (HashSet)MemberwiseClone();
            s.map = (HashMap)map.clone();
            return s;
        }
    }
}
