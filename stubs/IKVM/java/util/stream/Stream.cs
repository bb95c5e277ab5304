// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.stream.Stream (a sequential stream
// over a collection's elements).
namespace java.util.stream
{
    public interface Stream : java.lang.AutoCloseable
    {
        Iterator iterator();

        void forEach(function.Consumer action);

        bool isParallel();
    }
}
