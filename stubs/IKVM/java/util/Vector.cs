// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Vector, a synchronized growable list.
namespace java.util
{
    [global::System.Serializable]
    public class Vector : AbstractList, List, RandomAccess, java.lang.Cloneable
    {
        protected internal global::System.Collections.Generic.List<object> elementData = new global::System.Collections.Generic.List<object>();

        public Vector()
        {
        }

        public override int size()
        {
            lock (elementData)
            {
                return elementData.Count;
            }
        }

        public override object get(int index)
        {
            lock (elementData)
            {
                if (index < 0 || index >= elementData.Count)
                {
                    throw new java.lang.ArrayIndexOutOfBoundsException("Array index out of range: " + index);
                }
                return elementData[index];
            }
        }

        public override object set(int index, object element)
        {
            lock (elementData)
            {
                object old = get(index);
                elementData[index] = element;
                return old;
            }
        }

        public override bool add(object e)
        {
            lock (elementData)
            {
                modCount++;
                elementData.Add(e);
                return true;
            }
        }

        public override void add(int index, object element)
        {
            lock (elementData)
            {
                if (index < 0 || index > elementData.Count)
                {
                    throw new java.lang.ArrayIndexOutOfBoundsException(index + " > " + elementData.Count);
                }
                modCount++;
                elementData.Insert(index, element);
            }
        }

        public override object remove(int index)
        {
            lock (elementData)
            {
                object old = get(index);
                modCount++;
                elementData.RemoveAt(index);
                return old;
            }
        }

        public override void clear()
        {
            lock (elementData)
            {
                modCount++;
                elementData.Clear();
            }
        }
    }
}
