// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Spliterator (with the sequential
// iterator-backed form that Collection.spliterator() gives by default).
namespace java.util
{
    public interface Spliterator
    {
        bool tryAdvance(function.Consumer action);

        void forEachRemaining(function.Consumer action);

        Spliterator trySplit();

        long estimateSize();

        int characteristics();
    }
}
