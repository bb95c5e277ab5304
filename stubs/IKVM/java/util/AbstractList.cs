// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.AbstractList (index-based defaults,
// fail-fast iterators through modCount).
namespace java.util
{
    public abstract class AbstractList : AbstractCollection, List
    {
        [global::System.NonSerialized]
        protected internal int modCount;

        protected AbstractList()
        {
        }

        public abstract object get(int index);

        public override bool add(object e)
        {
            add(size(), e);
            return true;
        }

        public virtual object set(int index, object element)
        {
            throw new java.lang.UnsupportedOperationException();
        }

        public virtual void add(int index, object element)
        {
            throw new java.lang.UnsupportedOperationException();
        }

        public virtual object remove(int index)
        {
            throw new java.lang.UnsupportedOperationException();
        }

        public virtual int indexOf(object o)
        {
            int n = size();
            for (int i = 0; i < n; i++)
            {
                if (Objects.equals(o, get(i)))
                {
                    return i;
                }
            }
            return -1;
        }

        public virtual int lastIndexOf(object o)
        {
            for (int i = size() - 1; i >= 0; i--)
            {
                if (Objects.equals(o, get(i)))
                {
                    return i;
                }
            }
            return -1;
        }

        public override void clear()
        {
            removeRange(0, size());
        }

        protected virtual void removeRange(int fromIndex, int toIndex)
        {
            for (int i = toIndex - 1; i >= fromIndex; i--)
            {
                remove(i);
            }
        }

        public virtual bool addAll(int index, Collection c)
        {
            CheckPositionIndex(index);
            bool modified = false;
            Iterator it = c.iterator();
            while (it.hasNext())
            {
                add(index++, it.next());
                modified = true;
            }
            return modified;
        }

        public override Iterator iterator()
        {
            return new Itr(this, 0);
        }

        public virtual ListIterator listIterator()
        {
            return new Itr(this, 0);
        }

        public virtual ListIterator listIterator(int index)
        {
            CheckPositionIndex(index);
            return new Itr(this, index);
        }

        public virtual List subList(int fromIndex, int toIndex)
        {
            if (fromIndex < 0 || toIndex > size() || fromIndex > toIndex)
            {
                throw new java.lang.IndexOutOfBoundsException("fromIndex: " + fromIndex + ", toIndex: " + toIndex + ", size: " + size());
            }
            return new SubList(this, fromIndex, toIndex);
        }

        public override bool equals(object o)
        {
            if (ReferenceEquals(o, this))
            {
                return true;
            }
            if (!(o is List other))
            {
                return false;
            }
            Iterator a = iterator();
            Iterator b = other.iterator();
            while (a.hasNext() && b.hasNext())
            {
                if (!Objects.equals(a.next(), b.next()))
                {
                    return false;
                }
            }
            return !(a.hasNext() || b.hasNext());
        }

        public override int hashCode()
        {
            int h = 1;
            Iterator it = iterator();
            while (it.hasNext())
            {
                object e = it.next();
                h = unchecked(31 * h + (e == null ? 0 : java.lang.Object.instancehelper_hashCode(e)));
            }
            return h;
        }

        internal void CheckPositionIndex(int index)
        {
            if (index < 0 || index > size())
            {
                throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + size());
            }
        }

        private sealed class Itr : java.lang.Object, ListIterator
        {
            private readonly AbstractList list;
            private int cursor;
            private int lastRet = -1;
            private int expectedModCount;

            internal Itr(AbstractList list, int index)
            {
                this.list = list;
                cursor = index;
                expectedModCount = list.modCount;
            }

            public bool hasNext() => cursor != list.size();

            public object next()
            {
                CheckForComodification();
                if (cursor >= list.size())
                {
                    throw new NoSuchElementException();
                }
                object e = list.get(cursor);
                lastRet = cursor++;
                return e;
            }

            public bool hasPrevious() => cursor != 0;

            public object previous()
            {
                CheckForComodification();
                if (cursor <= 0)
                {
                    throw new NoSuchElementException();
                }
                object e = list.get(--cursor);
                lastRet = cursor;
                return e;
            }

            public int nextIndex() => cursor;

            public int previousIndex() => cursor - 1;

            public void remove()
            {
                if (lastRet < 0)
                {
                    throw new java.lang.IllegalStateException();
                }
                CheckForComodification();
                list.remove(lastRet);
                if (lastRet < cursor)
                {
                    cursor--;
                }
                lastRet = -1;
                expectedModCount = list.modCount;
            }

            public void set(object e)
            {
                if (lastRet < 0)
                {
                    throw new java.lang.IllegalStateException();
                }
                CheckForComodification();
                list.set(lastRet, e);
                expectedModCount = list.modCount;
            }

            public void add(object e)
            {
                CheckForComodification();
                list.add(cursor++, e);
                lastRet = -1;
                expectedModCount = list.modCount;
            }

            private void CheckForComodification()
            {
                if (list.modCount != expectedModCount)
                {
                    throw new ConcurrentModificationException();
                }
            }
        }

        private sealed class SubList : AbstractList
        {
            private readonly AbstractList parent;
            private readonly int offset;
            private int count;

            internal SubList(AbstractList parent, int from, int to)
            {
                this.parent = parent;
                offset = from;
                count = to - from;
                modCount = parent.modCount;
            }

            public override int size()
            {
                Check();
                return count;
            }

            public override object get(int index)
            {
                CheckIndex(index);
                return parent.get(offset + index);
            }

            public override object set(int index, object element)
            {
                CheckIndex(index);
                return parent.set(offset + index, element);
            }

            public override void add(int index, object element)
            {
                Check();
                CheckPositionIndex(index);
                parent.add(offset + index, element);
                modCount = parent.modCount;
                count++;
            }

            public override object remove(int index)
            {
                CheckIndex(index);
                object r = parent.remove(offset + index);
                modCount = parent.modCount;
                count--;
                return r;
            }

            private void CheckIndex(int index)
            {
                Check();
                if (index < 0 || index >= count)
                {
                    throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + count);
                }
            }

            private void Check()
            {
                if (parent.modCount != modCount)
                {
                    throw new ConcurrentModificationException();
                }
            }
        }
    }
}
