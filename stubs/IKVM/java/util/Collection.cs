// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Collection.
namespace java.util
{
    public interface Collection : java.lang.Iterable
    {
        int size();

        bool isEmpty();

        bool contains(object o);

        object[] toArray();

        object[] toArray(object[] a);

        bool add(object e);

        bool remove(object o);

        bool containsAll(Collection c);

        bool addAll(Collection c);

        bool removeAll(Collection c);

        bool retainAll(Collection c);

        void clear();

        bool equals(object o);

        int hashCode();

        // Java's default methods, as IKVM compiles calls to them from classes that implement the interface.
        public static class __DefaultMethods
        {
            public static bool removeIf(Collection c, function.Predicate filter)
            {
                java.util.Objects.requireNonNull(filter);
                bool removed = false;
                Iterator it = c.iterator();
                while (it.hasNext())
                {
                    if (filter.test(it.next()))
                    {
                        it.remove();
                        removed = true;
                    }
                }
                return removed;
            }

            public static stream.Stream stream(Collection c)
            {
                return new IteratorStream(c, false);
            }

            public static stream.Stream parallelStream(Collection c)
            {
                return new IteratorStream(c, true);
            }

            public static Spliterator spliterator(Collection c)
            {
                return new IteratorSpliterator(c);
            }
        }

        internal sealed class IteratorStream : java.lang.Object, stream.Stream
        {
            private readonly Collection source;
            private readonly bool parallel;
            private bool used;

            internal IteratorStream(Collection source, bool parallel)
            {
                this.source = source;
                this.parallel = parallel;
            }

            private void Use()
            {
                if (used)
                {
                    throw new java.lang.IllegalStateException("stream has already been operated upon or closed");
                }
                used = true;
            }

            public Iterator iterator()
            {
                Use();
                return source.iterator();
            }

            public void forEach(function.Consumer action)
            {
                Use();
                Iterator it = source.iterator();
                while (it.hasNext())
                {
                    action.accept(it.next());
                }
            }

            public bool isParallel() => parallel;

            public void close()
            {
                used = true;
            }
        }

        internal sealed class IteratorSpliterator : java.lang.Object, Spliterator
        {
            private readonly Collection source;
            private Iterator it;

            internal IteratorSpliterator(Collection source)
            {
                this.source = source;
            }

            private Iterator It() => it ?? (it = source.iterator());

            public bool tryAdvance(function.Consumer action)
            {
                java.util.Objects.requireNonNull(action);
                if (!It().hasNext())
                {
                    return false;
                }
                action.accept(It().next());
                return true;
            }

            public void forEachRemaining(function.Consumer action)
            {
                java.util.Objects.requireNonNull(action);
                while (It().hasNext())
                {
                    action.accept(It().next());
                }
            }

            public Spliterator trySplit() => null;

            public long estimateSize() => it == null ? source.size() : long.MaxValue;

            public int characteristics() => 0x40 | 0x4000; // SIZED | SUBSIZED
        }
    }
}
