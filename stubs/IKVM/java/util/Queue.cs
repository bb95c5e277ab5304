// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Queue.
namespace java.util
{
    public interface Queue : Collection
    {
        bool offer(object e);

        object remove();

        object poll();

        object element();

        object peek();
    }
}
