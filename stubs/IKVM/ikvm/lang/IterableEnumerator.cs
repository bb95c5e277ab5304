// Stand-in for the IKVM runtime (ikvm.lang.IterableEnumerator): a .NET enumerator over a java.lang.Iterable.
namespace ikvm.lang
{
    public sealed class IterableEnumerator : global::System.Collections.IEnumerator
    {
        private readonly java.lang.Iterable iterable;
        private java.util.Iterator iterator;
        private object current;

        public IterableEnumerator(java.lang.Iterable iterable)
        {
            this.iterable = iterable;
            iterator = iterable.iterator();
        }

        public object Current => current;

        public bool MoveNext()
        {
            if (iterator.hasNext())
            {
                current = iterator.next();
                return true;
            }
            return false;
        }

        public void Reset()
        {
            iterator = iterable.iterator();
            current = null;
        }
    }
}
