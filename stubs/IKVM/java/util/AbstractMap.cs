// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.AbstractMap (Java's defaults over
// entrySet(), map equality and "{k=v, ...}" text) and AbstractMap.SimpleEntry.
namespace java.util
{
    public abstract class AbstractMap : java.lang.Object, Map
    {
        protected AbstractMap()
        {
        }

        public abstract Set entrySet();

        public virtual int size() => entrySet().size();

        public virtual bool isEmpty() => size() == 0;

        public virtual bool containsKey(object key)
        {
            return FindEntry(key) != null;
        }

        public virtual bool containsValue(object value)
        {
            Iterator it = entrySet().iterator();
            while (it.hasNext())
            {
                if (Objects.equals(value, ((Map.Entry)it.next()).getValue()))
                {
                    return true;
                }
            }
            return false;
        }

        public virtual object get(object key)
        {
            return FindEntry(key)?.getValue();
        }

        public virtual object put(object key, object value)
        {
            throw new java.lang.UnsupportedOperationException();
        }

        public virtual object remove(object key)
        {
            Iterator it = entrySet().iterator();
            while (it.hasNext())
            {
                Map.Entry e = (Map.Entry)it.next();
                if (Objects.equals(key, e.getKey()))
                {
                    object v = e.getValue();
                    it.remove();
                    return v;
                }
            }
            return null;
        }

        public virtual void putAll(Map m)
        {
            Iterator it = m.entrySet().iterator();
            while (it.hasNext())
            {
                Map.Entry e = (Map.Entry)it.next();
                put(e.getKey(), e.getValue());
            }
        }

        public virtual void clear()
        {
            entrySet().clear();
        }

        public virtual Set keySet()
        {
            return new KeyView(this);
        }

        public virtual Collection values()
        {
            return new ValueView(this);
        }

        public virtual object getOrDefault(object key, object defaultValue)
        {
            object v = get(key);
            return v != null || containsKey(key) ? v : defaultValue;
        }

        public virtual object putIfAbsent(object key, object value)
        {
            object v = get(key);
            if (v == null)
            {
                v = put(key, value);
            }
            return v;
        }

        private Map.Entry FindEntry(object key)
        {
            Iterator it = entrySet().iterator();
            while (it.hasNext())
            {
                Map.Entry e = (Map.Entry)it.next();
                if (Objects.equals(key, e.getKey()))
                {
                    return e;
                }
            }
            return null;
        }

        public override bool equals(object o)
        {
            if (ReferenceEquals(o, this))
            {
                return true;
            }
            if (!(o is Map m) || m.size() != size())
            {
                return false;
            }
            Iterator it = entrySet().iterator();
            while (it.hasNext())
            {
                Map.Entry e = (Map.Entry)it.next();
                object key = e.getKey();
                object value = e.getValue();
                if (value == null)
                {
                    if (!(m.get(key) == null && m.containsKey(key)))
                    {
                        return false;
                    }
                }
                else if (!Objects.equals(value, m.get(key)))
                {
                    return false;
                }
            }
            return true;
        }

        public override int hashCode()
        {
            int h = 0;
            Iterator it = entrySet().iterator();
            while (it.hasNext())
            {
                h = unchecked(h + java.lang.Object.instancehelper_hashCode(it.next()));
            }
            return h;
        }

        public override string toString()
        {
            Iterator it = entrySet().iterator();
            if (!it.hasNext())
            {
                return "{}";
            }
            global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder("{");
            while (true)
            {
                Map.Entry e = (Map.Entry)it.next();
                object key = e.getKey();
                object value = e.getValue();
                sb.Append(ReferenceEquals(key, this) ? "(this Map)" : java.lang.String.valueOf(key));
                sb.Append('=');
                sb.Append(ReferenceEquals(value, this) ? "(this Map)" : java.lang.String.valueOf(value));
                if (!it.hasNext())
                {
                    return sb.Append('}').ToString();
                }
                sb.Append(", ");
            }
        }

        internal static int EntryHashCode(object key, object value)
        {
            return (key == null ? 0 : java.lang.Object.instancehelper_hashCode(key)) ^ (value == null ? 0 : java.lang.Object.instancehelper_hashCode(value));
        }

        internal static bool EntryEquals(Map.Entry a, object o)
        {
            return o is Map.Entry b && Objects.equals(a.getKey(), b.getKey()) && Objects.equals(a.getValue(), b.getValue());
        }

        [global::System.Serializable]
        public class SimpleEntry : java.lang.Object, Map.Entry
        {
            private readonly object key;
            private object value;

            public SimpleEntry(object key, object value)
            {
                this.key = key;
                this.value = value;
            }

            public SimpleEntry(Map.Entry entry) : this(entry.getKey(), entry.getValue())
            {
            }

            public virtual object getKey() => key;

            public virtual object getValue() => value;

            public virtual object setValue(object value)
            {
                object old = this.value;
                this.value = value;
                return old;
            }

            public override bool equals(object o) => EntryEquals(this, o);

            public override int hashCode() => EntryHashCode(key, value);

            public override string toString() => java.lang.String.valueOf(key) + "=" + java.lang.String.valueOf(value);
        }

        private sealed class KeyView : AbstractSet
        {
            private readonly AbstractMap map;

            internal KeyView(AbstractMap map)
            {
                this.map = map;
            }

            public override Iterator iterator() => new ProjectingIterator(map.entrySet().iterator(), true);

            public override int size() => map.size();

            public override bool contains(object o) => map.containsKey(o);

            public override void clear() => map.clear();
        }

        private sealed class ValueView : AbstractCollection
        {
            private readonly AbstractMap map;

            internal ValueView(AbstractMap map)
            {
                this.map = map;
            }

            public override Iterator iterator() => new ProjectingIterator(map.entrySet().iterator(), false);

            public override int size() => map.size();

            public override bool contains(object o) => map.containsValue(o);

            public override void clear() => map.clear();
        }

        private sealed class ProjectingIterator : java.lang.Object, Iterator
        {
            private readonly Iterator entries;
            private readonly bool keys;

            internal ProjectingIterator(Iterator entries, bool keys)
            {
                this.entries = entries;
                this.keys = keys;
            }

            public bool hasNext() => entries.hasNext();

            public object next()
            {
                Map.Entry e = (Map.Entry)entries.next();
                return keys ? e.getKey() : e.getValue();
            }

            public void remove() => entries.remove();
        }
    }
}
