// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.LinkedList as a list that is also a FIFO queue
// (kept in an ArrayList's storage; removing from the head is O(n), which the small queues here do not notice).
namespace java.util
{
    [global::System.Serializable]
    public class LinkedList : ArrayList, Queue
    {
        public LinkedList()
        {
        }

        public LinkedList(Collection c) : base(c)
        {
        }

        public virtual bool offer(object e) => add(e);

        public virtual object poll() => isEmpty() ? null : remove(0);

        public virtual object peek() => isEmpty() ? null : get(0);

        public virtual object element()
        {
            if (isEmpty())
            {
                throw new NoSuchElementException();
            }
            return get(0);
        }

        public virtual object remove()
        {
            element();
            return remove(0);
        }

        public virtual void addFirst(object e) => add(0, e);

        public virtual void addLast(object e) => add(e);

        public virtual object getFirst() => element();

        public virtual object getLast()
        {
            if (isEmpty())
            {
                throw new NoSuchElementException();
            }
            return get(size() - 1);
        }

        public virtual object removeFirst() => remove();

        public virtual object removeLast()
        {
            if (isEmpty())
            {
                throw new NoSuchElementException();
            }
            return remove(size() - 1);
        }
    }
}
