// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.LinkedHashMap (insertion order).
namespace java.util
{
    [global::System.Serializable]
    public class LinkedHashMap : HashMap
    {
        public LinkedHashMap()
        {
        }

        public LinkedHashMap(int initialCapacity) : base(initialCapacity)
        {
        }

        public LinkedHashMap(int initialCapacity, float loadFactor) : base(initialCapacity, loadFactor)
        {
        }

        public LinkedHashMap(Map m) : base(m)
        {
        }

        internal override bool InsertionOrdered => true;
    }
}
