// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.HashMap, over a Dictionary. Java's
// rules: one null key and null values allowed, fail-fast iterators (ConcurrentModificationException), removal
// through the views' iterators, and Java's iteration order: by bucket of the spread Java hashCode in a table that
// starts at 16 (or the given capacity) and doubles past a 0.75 load, insertion order within a bucket
// (LinkedHashMap: insertion order).
// It is also a .NET IDictionary, so .NET code and serializers can read and fill it.
using System.Collections.Generic;

namespace java.util
{
    [global::System.Serializable]
    public class HashMap : AbstractMap, Map, java.lang.Cloneable, global::System.Collections.IDictionary
    {
        private static readonly object NullKey = new object();

        private Dictionary<object, Node> table;
        private Node head;
        private Node tail;

        [global::System.NonSerialized]
        protected internal int modCount;

        // Java's table size and resize threshold, which decide the iteration order.
        private int capacity;
        private int threshold;

        public HashMap()
        {
            table = new Dictionary<object, Node>();
            capacity = 16;
            threshold = 12;
        }

        // IKVM's serialization constructor, which subclasses chain to. HashMap is [Serializable] by its fields, so
        // .NET's formatter restores those itself; this only leaves a fresh empty map.
        protected HashMap(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : this()
        {
        }

        public HashMap(int initialCapacity)
        {
            if (initialCapacity < 0)
            {
                throw new java.lang.IllegalArgumentException("Illegal initial capacity: " + initialCapacity);
            }
            table = new Dictionary<object, Node>(global::System.Math.Min(initialCapacity, 1 << 16));
            capacity = TableSizeFor(initialCapacity);
            threshold = (int)(capacity * 0.75f);
        }

        private static int TableSizeFor(int cap)
        {
            int n = 1;
            while (n < cap && n < (1 << 30))
            {
                n <<= 1;
            }
            return n;
        }

        internal virtual bool InsertionOrdered => false;

        private static int Spread(object key)
        {
            if (key == null)
            {
                return 0;
            }
            int h = java.lang.Object.instancehelper_hashCode(key);
            return h ^ (int)((uint)h >> 16);
        }

        // The nodes in iteration order: insertion order for LinkedHashMap, else by bucket index (stable).
        private List<Node> Ordered()
        {
            List<Node> nodes = new List<Node>(table.Count);
            for (Node n = head; n != null; n = n.after)
            {
                nodes.Add(n);
            }
            if (!InsertionOrdered)
            {
                int mask = capacity - 1;
                KeyValuePair<int, Node>[] keyed = new KeyValuePair<int, Node>[nodes.Count];
                for (int i = 0; i < keyed.Length; i++)
                {
                    keyed[i] = new KeyValuePair<int, Node>(Spread(nodes[i].key) & mask, nodes[i]);
                }
                nodes.Clear();
                foreach (KeyValuePair<int, Node> kv in global::System.Linq.Enumerable.OrderBy(keyed, kv => kv.Key))
                {
                    nodes.Add(kv.Value);
                }
            }
            return nodes;
        }

        public HashMap(int initialCapacity, float loadFactor) : this(initialCapacity)
        {
            if (loadFactor <= 0 || float.IsNaN(loadFactor))
            {
                throw new java.lang.IllegalArgumentException("Illegal load factor: " + loadFactor);
            }
        }

        public HashMap(Map m) : this()
        {
            int needed = TableSizeFor((int)(m.size() / 0.75f + 1.0f));
            if (needed > capacity)
            {
                capacity = needed;
                threshold = (int)(capacity * 0.75f);
            }
            putAll(m);
        }

        private static object Wrap(object key) => key ?? NullKey;

        public override int size() => table.Count;

        public override bool isEmpty() => table.Count == 0;

        public override bool containsKey(object key) => table.ContainsKey(Wrap(key));

        public override bool containsValue(object value)
        {
            for (Node n = head; n != null; n = n.after)
            {
                if (Objects.equals(value, n.value))
                {
                    return true;
                }
            }
            return false;
        }

        public override object get(object key)
        {
            return table.TryGetValue(Wrap(key), out Node n) ? n.value : null;
        }

        public override object put(object key, object value)
        {
            object k = Wrap(key);
            if (table.TryGetValue(k, out Node n))
            {
                object old = n.value;
                n.value = value;
                return old;
            }
            n = new Node(key, value);
            table.Add(k, n);
            n.before = tail;
            if (tail == null)
            {
                head = n;
            }
            else
            {
                tail.after = n;
            }
            tail = n;
            modCount++;
            if (table.Count > threshold && capacity < (1 << 30))
            {
                capacity <<= 1;
                threshold = (int)(capacity * 0.75f);
            }
            return null;
        }

        public override object remove(object key)
        {
            object k = Wrap(key);
            if (!table.TryGetValue(k, out Node n))
            {
                return null;
            }
            Unlink(k, n);
            return n.value;
        }

        private void Unlink(object k, Node n)
        {
            table.Remove(k);
            if (n.before == null)
            {
                head = n.after;
            }
            else
            {
                n.before.after = n.after;
            }
            if (n.after == null)
            {
                tail = n.before;
            }
            else
            {
                n.after.before = n.before;
            }
            modCount++;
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
            if (table.Count > 0)
            {
                table.Clear();
                head = tail = null;
                modCount++;
            }
        }

        public override object getOrDefault(object key, object defaultValue)
        {
            return table.TryGetValue(Wrap(key), out Node n) ? n.value : defaultValue;
        }

        public override object putIfAbsent(object key, object value)
        {
            object v = get(key);
            return v == null ? put(key, value) : v;
        }

        public override Set keySet() => new View(this, View.Keys);

        public override Collection values() => new View(this, View.Values);

        public override Set entrySet() => new View(this, View.Entries);

        public virtual object clone()
        {
            HashMap m = (HashMap)MemberwiseClone();
            m.table = new Dictionary<object, Node>();
            m.head = m.tail = null;
            m.modCount = 0;
            foreach (Node n in Ordered())
            {
                m.put(n.key, n.value);
            }
            return m;
        }

        [global::System.Serializable]
        private sealed class Node : java.lang.Object, Map.Entry
        {
            internal readonly object key;
            internal object value;
            internal Node before;
            internal Node after;

            internal Node(object key, object value)
            {
                this.key = key;
                this.value = value;
            }

            public object getKey() => key;

            public object getValue() => value;

            public object setValue(object value)
            {
                object old = this.value;
                this.value = value;
                return old;
            }

            public override bool equals(object o) => EntryEquals(this, o);

            public override int hashCode() => EntryHashCode(key, value);

            public override string toString() => java.lang.String.valueOf(key) + "=" + java.lang.String.valueOf(value);
        }

        // keySet(), values() and entrySet(): live views whose iterators can remove.
        private sealed class View : AbstractSet
        {
            internal const int Keys = 0;
            internal const int Values = 1;
            internal const int Entries = 2;

            private readonly HashMap map;
            private readonly int kind;

            internal View(HashMap map, int kind)
            {
                this.map = map;
                this.kind = kind;
            }

            public override int size() => map.size();

            public override void clear() => map.clear();

            public override bool contains(object o)
            {
                switch (kind)
                {
                    case Keys:
                        return map.containsKey(o);
                    case Values:
                        return map.containsValue(o);
                    default:
                        return o is Map.Entry e && map.table.TryGetValue(Wrap(e.getKey()), out Node n) && Objects.equals(n.value, e.getValue());
                }
            }

            public override bool remove(object o)
            {
                switch (kind)
                {
                    case Keys:
                        if (!map.containsKey(o))
                        {
                            return false;
                        }
                        map.remove(o);
                        return true;
                    case Entries:
                        if (!contains(o))
                        {
                            return false;
                        }
                        map.remove(((Map.Entry)o).getKey());
                        return true;
                    default:
                        return base.remove(o);
                }
            }

            public override Iterator iterator() => new Itr(map, kind);
        }

        private sealed class Itr : java.lang.Object, Iterator
        {
            private readonly HashMap map;
            private readonly int kind;
            private readonly List<Node> nodes;
            private int index;
            private Node current;
            private int expectedModCount;

            internal Itr(HashMap map, int kind)
            {
                this.map = map;
                this.kind = kind;
                nodes = map.Ordered();
                expectedModCount = map.modCount;
            }

            public bool hasNext() => index < nodes.Count;

            public object next()
            {
                if (map.modCount != expectedModCount)
                {
                    throw new ConcurrentModificationException();
                }
                if (index >= nodes.Count)
                {
                    throw new NoSuchElementException();
                }
                current = nodes[index++];
                return kind == View.Keys ? current.key : kind == View.Values ? current.value : current;
            }

            public void remove()
            {
                if (current == null)
                {
                    throw new java.lang.IllegalStateException();
                }
                if (map.modCount != expectedModCount)
                {
                    throw new ConcurrentModificationException();
                }
                map.Unlink(Wrap(current.key), current);
                current = null;
                expectedModCount = map.modCount;
            }
        }

        // As a .NET IDictionary.
        bool global::System.Collections.IDictionary.IsFixedSize => false;

        bool global::System.Collections.IDictionary.IsReadOnly => false;

        object global::System.Collections.IDictionary.this[object key] { get => get(key); set => put(key, value); }

        global::System.Collections.ICollection global::System.Collections.IDictionary.Keys => new global::System.Collections.ArrayList(keySet().toArray());

        global::System.Collections.ICollection global::System.Collections.IDictionary.Values => new global::System.Collections.ArrayList(values().toArray());

        void global::System.Collections.IDictionary.Add(object key, object value)
        {
            if (containsKey(key))
            {
                throw new global::System.ArgumentException("An item with the same key has already been added.");
            }
            put(key, value);
        }

        void global::System.Collections.IDictionary.Clear() => clear();

        bool global::System.Collections.IDictionary.Contains(object key) => containsKey(key);

        void global::System.Collections.IDictionary.Remove(object key) => remove(key);

        global::System.Collections.IDictionaryEnumerator global::System.Collections.IDictionary.GetEnumerator()
        {
            List<global::System.Collections.DictionaryEntry> entries = new List<global::System.Collections.DictionaryEntry>();
            foreach (Node n in Ordered())
            {
                entries.Add(new global::System.Collections.DictionaryEntry(n.key, n.value));
            }
            return new DictEnumerator(entries);
        }

        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            return ((global::System.Collections.IDictionary)this).GetEnumerator();
        }

        int global::System.Collections.ICollection.Count => size();

        bool global::System.Collections.ICollection.IsSynchronized => false;

        object global::System.Collections.ICollection.SyncRoot => this;

        void global::System.Collections.ICollection.CopyTo(global::System.Array array, int index)
        {
            foreach (Node n in Ordered())
            {
                array.SetValue(new global::System.Collections.DictionaryEntry(n.key, n.value), index++);
            }
        }

        private sealed class DictEnumerator : global::System.Collections.IDictionaryEnumerator
        {
            private readonly List<global::System.Collections.DictionaryEntry> entries;
            private int index = -1;

            internal DictEnumerator(List<global::System.Collections.DictionaryEntry> entries)
            {
                this.entries = entries;
            }

            public global::System.Collections.DictionaryEntry Entry => entries[index];

            public object Key => Entry.Key;

            public object Value => Entry.Value;

            public object Current => Entry;

            public bool MoveNext() => ++index < entries.Count;

            public void Reset() => index = -1;
        }
    }
}
