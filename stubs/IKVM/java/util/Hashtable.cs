// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Hashtable (synchronized; no null keys
// or values).
namespace java.util
{
    [global::System.Serializable]
    public class Hashtable : AbstractMap, Map, java.lang.Cloneable
    {
        private readonly HashMap map = new HashMap();

        public Hashtable()
        {
        }

        public Hashtable(int initialCapacity)
        {
        }

        public Hashtable(Map m)
        {
            putAll(m);
        }

        public override int size()
        {
            lock (this)
            {
                return map.size();
            }
        }

        public override bool isEmpty() => size() == 0;

        public override bool containsKey(object key)
        {
            if (key == null)
            {
                throw new java.lang.NullPointerException();
            }
            lock (this)
            {
                return map.containsKey(key);
            }
        }

        public virtual bool contains(object value) => containsValue(value);

        public override bool containsValue(object value)
        {
            if (value == null)
            {
                throw new java.lang.NullPointerException();
            }
            lock (this)
            {
                return map.containsValue(value);
            }
        }

        public override object get(object key)
        {
            if (key == null)
            {
                throw new java.lang.NullPointerException();
            }
            lock (this)
            {
                return map.get(key);
            }
        }

        public override object put(object key, object value)
        {
            if (key == null || value == null)
            {
                throw new java.lang.NullPointerException();
            }
            lock (this)
            {
                return map.put(key, value);
            }
        }

        public override object remove(object key)
        {
            if (key == null)
            {
                throw new java.lang.NullPointerException();
            }
            lock (this)
            {
                return map.remove(key);
            }
        }

        public override void clear()
        {
            lock (this)
            {
                map.clear();
            }
        }

        public override Set entrySet() => map.entrySet();

        public override Set keySet() => map.keySet();

        public override Collection values() => map.values();

        public virtual Enumeration keys() => new IteratorEnumeration(map.keySet().iterator());

        public virtual Enumeration elements() => new IteratorEnumeration(map.values().iterator());

        private sealed class IteratorEnumeration : java.lang.Object, Enumeration
        {
            private readonly Iterator it;

            internal IteratorEnumeration(Iterator it)
            {
                this.it = it;
            }

            public bool hasMoreElements() => it.hasNext();

            public object nextElement() => it.next();
        }
    }
}
