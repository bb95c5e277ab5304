// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.AbstractCollection (Java's
// iterator-based defaults). It is also a .NET IEnumerable, so C# foreach walks it through iterator().
namespace java.util
{
    public abstract class AbstractCollection : java.lang.Object, Collection, global::System.Collections.IEnumerable
    {
        protected AbstractCollection()
        {
        }

        public abstract Iterator iterator();

        public abstract int size();

        public virtual bool isEmpty() => size() == 0;

        public virtual bool contains(object o)
        {
            Iterator it = iterator();
            while (it.hasNext())
            {
                if (Objects.equals(o, it.next()))
                {
                    return true;
                }
            }
            return false;
        }

        public virtual object[] toArray()
        {
            object[] r = new object[size()];
            Iterator it = iterator();
            for (int i = 0; i < r.Length && it.hasNext(); i++)
            {
                r[i] = it.next();
            }
            return r;
        }

        /// <summary>Fills a when it is big enough (null after the last element), else a new array of a's element type.</summary>
        public virtual object[] toArray(object[] a)
        {
            int n = size();
            object[] r = a.Length >= n ? a : (object[])global::System.Array.CreateInstance(a.GetType().GetElementType(), n);
            Iterator it = iterator();
            for (int i = 0; i < n; i++)
            {
                r[i] = it.next();
            }
            if (r.Length > n)
            {
                r[n] = null;
            }
            return r;
        }

        public virtual bool add(object e)
        {
            throw new java.lang.UnsupportedOperationException();
        }

        public virtual bool remove(object o)
        {
            Iterator it = iterator();
            while (it.hasNext())
            {
                if (Objects.equals(o, it.next()))
                {
                    it.remove();
                    return true;
                }
            }
            return false;
        }

        public virtual bool containsAll(Collection c)
        {
            Iterator it = c.iterator();
            while (it.hasNext())
            {
                if (!contains(it.next()))
                {
                    return false;
                }
            }
            return true;
        }

        public virtual bool addAll(Collection c)
        {
            bool modified = false;
            Iterator it = c.iterator();
            while (it.hasNext())
            {
                if (add(it.next()))
                {
                    modified = true;
                }
            }
            return modified;
        }

        public virtual bool removeAll(Collection c)
        {
            Objects.requireNonNull(c);
            bool modified = false;
            Iterator it = iterator();
            while (it.hasNext())
            {
                if (c.contains(it.next()))
                {
                    it.remove();
                    modified = true;
                }
            }
            return modified;
        }

        public virtual bool retainAll(Collection c)
        {
            Objects.requireNonNull(c);
            bool modified = false;
            Iterator it = iterator();
            while (it.hasNext())
            {
                if (!c.contains(it.next()))
                {
                    it.remove();
                    modified = true;
                }
            }
            return modified;
        }

        public virtual void clear()
        {
            Iterator it = iterator();
            while (it.hasNext())
            {
                it.next();
                it.remove();
            }
        }

        /// <summary>Java's form: "[a, b, c]".</summary>
        public override string toString()
        {
            Iterator it = iterator();
            if (!it.hasNext())
            {
                return "[]";
            }
            global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder("[");
            while (true)
            {
                object e = it.next();
                sb.Append(ReferenceEquals(e, this) ? "(this Collection)" : java.lang.String.valueOf(e));
                if (!it.hasNext())
                {
                    return sb.Append(']').ToString();
                }
                sb.Append(", ");
            }
        }

        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            Iterator it = iterator();
            while (it.hasNext())
            {
                yield return it.next();
            }
        }
    }
}
