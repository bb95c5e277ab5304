// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Comparable.
namespace java.lang
{
    public interface Comparable
    {
        int compareTo(object obj);
    }
}
