// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.ArrayList, over List<object>.
namespace java.util
{
    [global::System.Serializable]
    public class ArrayList : AbstractList, List, RandomAccess, java.lang.Cloneable, global::System.Collections.IList
    {
        private global::System.Collections.Generic.List<object> elements;

        public ArrayList()
        {
            elements = new global::System.Collections.Generic.List<object>();
        }

        public ArrayList(int initialCapacity)
        {
            if (initialCapacity < 0)
            {
                throw new java.lang.IllegalArgumentException("Illegal Capacity: " + initialCapacity);
            }
            elements = new global::System.Collections.Generic.List<object>(initialCapacity);
        }

        public ArrayList(Collection c)
        {
            elements = new global::System.Collections.Generic.List<object>(c.toArray());
        }

        // Called by IKVM-compiled code (under this name) before it copies a list; no state to prepare here.
        public static void __n3f1040d18b54b1c2cd1e4b5e()
        {
        }

        public override int size() => elements.Count;

        public override bool isEmpty() => elements.Count == 0;

        public override object get(int index)
        {
            CheckIndex(index);
            return elements[index];
        }

        public override object set(int index, object element)
        {
            CheckIndex(index);
            object old = elements[index];
            elements[index] = element;
            return old;
        }

        public override bool add(object e)
        {
            modCount++;
            elements.Add(e);
            return true;
        }

        public override void add(int index, object element)
        {
            CheckPositionIndex(index);
            modCount++;
            elements.Insert(index, element);
        }

        public override object remove(int index)
        {
            CheckIndex(index);
            modCount++;
            object old = elements[index];
            elements.RemoveAt(index);
            return old;
        }

        public override bool remove(object o)
        {
            int i = indexOf(o);
            if (i < 0)
            {
                return false;
            }
            remove(i);
            return true;
        }

        public override bool addAll(Collection c)
        {
            object[] a = c.toArray();
            modCount++;
            elements.AddRange(a);
            return a.Length != 0;
        }

        public override bool addAll(int index, Collection c)
        {
            CheckPositionIndex(index);
            object[] a = c.toArray();
            modCount++;
            elements.InsertRange(index, a);
            return a.Length != 0;
        }

        public override void clear()
        {
            modCount++;
            elements.Clear();
        }

        protected override void removeRange(int fromIndex, int toIndex)
        {
            modCount++;
            elements.RemoveRange(fromIndex, toIndex - fromIndex);
        }

        public override bool contains(object o) => indexOf(o) >= 0;

        public override int indexOf(object o)
        {
            for (int i = 0; i < elements.Count; i++)
            {
                if (Objects.equals(o, elements[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        public override object[] toArray() => elements.ToArray();

        public virtual void ensureCapacity(int minCapacity)
        {
            if (minCapacity > elements.Capacity)
            {
                elements.Capacity = minCapacity;
            }
        }

        public virtual void trimToSize()
        {
            elements.TrimExcess();
        }

        public new virtual object clone()
        {
            ArrayList c = (ArrayList)MemberwiseClone();
            c.elements = new global::System.Collections.Generic.List<object>(elements);
            c.modCount = 0;
            return c;
        }

        private void CheckIndex(int index)
        {
            if (index < 0 || index >= elements.Count)
            {
                throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + elements.Count);
            }
        }

        // As a .NET IList (so .NET code and serializers can read and fill it).
        bool global::System.Collections.IList.IsFixedSize => false;

        bool global::System.Collections.IList.IsReadOnly => false;

        object global::System.Collections.IList.this[int index] { get => get(index); set => set(index, value); }

        int global::System.Collections.IList.Add(object value)
        {
            add(value);
            return elements.Count - 1;
        }

        bool global::System.Collections.IList.Contains(object value) => contains(value);

        int global::System.Collections.IList.IndexOf(object value) => indexOf(value);

        void global::System.Collections.IList.Insert(int index, object value) => add(index, value);

        void global::System.Collections.IList.Remove(object value) => remove(value);

        void global::System.Collections.IList.RemoveAt(int index) => remove(index);

        void global::System.Collections.IList.Clear() => clear();

        int global::System.Collections.ICollection.Count => elements.Count;

        bool global::System.Collections.ICollection.IsSynchronized => false;

        object global::System.Collections.ICollection.SyncRoot => this;

        void global::System.Collections.ICollection.CopyTo(global::System.Array array, int index) => ((global::System.Collections.ICollection)elements).CopyTo(array, index);
    }
}
