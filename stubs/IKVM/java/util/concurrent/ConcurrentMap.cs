// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.concurrent.ConcurrentMap.
namespace java.util.concurrent
{
    public interface ConcurrentMap : Map
    {
    }
}
