// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Iterable.
namespace java.lang
{
    public interface Iterable
    {
        java.util.Iterator iterator();
    }
}
