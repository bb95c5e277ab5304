// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.concurrent.ConcurrentHashMap. Java's
// rules: thread-safe, no null keys or values (NullPointerException), iterators never throw
// ConcurrentModificationException (they walk a snapshot) and remove through the map.
namespace java.util.concurrent
{
    [global::System.Serializable]
    public class ConcurrentHashMap : AbstractMap, ConcurrentMap, global::System.Collections.IDictionary
    {
        private readonly HashMap map = new HashMap();

        public ConcurrentHashMap()
        {
        }

        public ConcurrentHashMap(int initialCapacity)
        {
            if (initialCapacity < 0)
            {
                throw new java.lang.IllegalArgumentException();
            }
        }

        public ConcurrentHashMap(Map m)
        {
            putAll(m);
        }

        private static object NotNull(object o)
        {
            if (o == null)
            {
                throw new java.lang.NullPointerException();
            }
            return o;
        }

        public override int size()
        {
            lock (map)
            {
                return map.size();
            }
        }

        public override bool isEmpty() => size() == 0;

        public override bool containsKey(object key)
        {
            NotNull(key);
            lock (map)
            {
                return map.containsKey(key);
            }
        }

        public override bool containsValue(object value)
        {
            NotNull(value);
            lock (map)
            {
                return map.containsValue(value);
            }
        }

        public override object get(object key)
        {
            NotNull(key);
            lock (map)
            {
                return map.get(key);
            }
        }

        public override object put(object key, object value)
        {
            NotNull(key);
            NotNull(value);
            lock (map)
            {
                return map.put(key, value);
            }
        }

        public override object putIfAbsent(object key, object value)
        {
            NotNull(key);
            NotNull(value);
            lock (map)
            {
                object v = map.get(key);
                return v ?? map.put(key, value);
            }
        }

        public override object getOrDefault(object key, object defaultValue)
        {
            object v = get(key);
            return v ?? defaultValue;
        }

        public override object remove(object key)
        {
            NotNull(key);
            lock (map)
            {
                return map.remove(key);
            }
        }

        public virtual bool remove(object key, object value)
        {
            NotNull(key);
            lock (map)
            {
                if (value != null && map.containsKey(key) && Objects.equals(map.get(key), value))
                {
                    map.remove(key);
                    return true;
                }
                return false;
            }
        }

        public virtual object replace(object key, object value)
        {
            NotNull(key);
            NotNull(value);
            lock (map)
            {
                return map.containsKey(key) ? map.put(key, value) : null;
            }
        }

        public override void putAll(Map m)
        {
            Iterator it = m.entrySet().iterator();
            while (it.hasNext())
            {
                Map.Entry e = (Map.Entry)it.next();
                put(e.getKey(), e.getValue());
            }
        }

        public override void clear()
        {
            lock (map)
            {
                map.clear();
            }
        }

        public override Set entrySet() => new View(this, 2);

        public override Set keySet() => new View(this, 0);

        public override Collection values() => new View(this, 1);

        private Map.Entry[] Snapshot()
        {
            lock (map)
            {
                Map.Entry[] entries = new Map.Entry[map.size()];
                Iterator it = map.entrySet().iterator();
                for (int i = 0; it.hasNext(); i++)
                {
                    Map.Entry e = (Map.Entry)it.next();
                    entries[i] = new WriteThroughEntry(this, e.getKey(), e.getValue());
                }
                return entries;
            }
        }

        [global::System.Serializable]
        private sealed class WriteThroughEntry : AbstractMap.SimpleEntry
        {
            private readonly ConcurrentHashMap owner;

            internal WriteThroughEntry(ConcurrentHashMap owner, object key, object value) : base(key, value)
            {
                this.owner = owner;
            }

            public override object setValue(object value)
            {
                NotNull(value);
                object old = base.setValue(value);
                owner.put(getKey(), value);
                return old;
            }
        }

        private sealed class View : AbstractSet
        {
            private readonly ConcurrentHashMap owner;
            private readonly int kind;

            internal View(ConcurrentHashMap owner, int kind)
            {
                this.owner = owner;
                this.kind = kind;
            }

            public override int size() => owner.size();

            public override void clear() => owner.clear();

            public override bool contains(object o)
            {
                switch (kind)
                {
                    case 0:
                        return owner.containsKey(o);
                    case 1:
                        return owner.containsValue(o);
                    default:
                        return o is Map.Entry e && e.getKey() != null && Objects.equals(owner.get(e.getKey()), e.getValue());
                }
            }

            public override bool remove(object o)
            {
                switch (kind)
                {
                    case 0:
                        return owner.remove(o) != null;
                    case 2:
                        return o is Map.Entry e && owner.remove(e.getKey(), e.getValue());
                    default:
                        return base.remove(o);
                }
            }

            public override Iterator iterator() => new Itr(owner, kind, owner.Snapshot());
        }

        private sealed class Itr : java.lang.Object, Iterator
        {
            private readonly ConcurrentHashMap owner;
            private readonly int kind;
            private readonly Map.Entry[] entries;
            private int index;
            private Map.Entry last;

            internal Itr(ConcurrentHashMap owner, int kind, Map.Entry[] entries)
            {
                this.owner = owner;
                this.kind = kind;
                this.entries = entries;
            }

            public bool hasNext() => index < entries.Length;

            public object next()
            {
                if (index >= entries.Length)
                {
                    throw new NoSuchElementException();
                }
                last = entries[index++];
                return kind == 0 ? last.getKey() : kind == 1 ? last.getValue() : last;
            }

            public void remove()
            {
                if (last == null)
                {
                    throw new java.lang.IllegalStateException();
                }
                owner.remove(last.getKey());
                last = null;
            }
        }

        // As a .NET IDictionary (over the same locked map).
        private global::System.Collections.IDictionary Dict => map;

        bool global::System.Collections.IDictionary.IsFixedSize => false;

        bool global::System.Collections.IDictionary.IsReadOnly => false;

        object global::System.Collections.IDictionary.this[object key] { get => get(key); set => put(key, value); }

        global::System.Collections.ICollection global::System.Collections.IDictionary.Keys => new global::System.Collections.ArrayList(keySet().toArray());

        global::System.Collections.ICollection global::System.Collections.IDictionary.Values => new global::System.Collections.ArrayList(values().toArray());

        void global::System.Collections.IDictionary.Add(object key, object value)
        {
            if (putIfAbsent(key, value) != null)
            {
                throw new global::System.ArgumentException("An item with the same key has already been added.");
            }
        }

        void global::System.Collections.IDictionary.Clear() => clear();

        bool global::System.Collections.IDictionary.Contains(object key) => containsKey(key);

        void global::System.Collections.IDictionary.Remove(object key) => remove(key);

        global::System.Collections.IDictionaryEnumerator global::System.Collections.IDictionary.GetEnumerator()
        {
            lock (map)
            {
                return ((global::System.Collections.IDictionary)map.clone()).GetEnumerator();
            }
        }

        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            return ((global::System.Collections.IDictionary)this).GetEnumerator();
        }

        int global::System.Collections.ICollection.Count => size();

        bool global::System.Collections.ICollection.IsSynchronized => true;

        object global::System.Collections.ICollection.SyncRoot => map;

        void global::System.Collections.ICollection.CopyTo(global::System.Array array, int index)
        {
            lock (map)
            {
                Dict.CopyTo(array, index);
            }
        }
    }
}
