// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Stack, a last-in first-out Vector.
namespace java.util
{
    [global::System.Serializable]
    public class Stack : Vector
    {
        public Stack()
        {
        }

        public virtual object push(object item)
        {
            add(item);
            return item;
        }

        /// <summary>Throws EmptyStackException when empty.</summary>
        public virtual object pop()
        {
            lock (elementData)
            {
                object top = peek();
                remove(size() - 1);
                return top;
            }
        }

        public virtual object peek()
        {
            lock (elementData)
            {
                int n = size();
                if (n == 0)
                {
                    throw new EmptyStackException();
                }
                return get(n - 1);
            }
        }

        public virtual bool empty() => size() == 0;
    }
}
