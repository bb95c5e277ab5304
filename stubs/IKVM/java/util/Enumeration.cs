// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Enumeration.
namespace java.util
{
    public interface Enumeration
    {
        bool hasMoreElements();

        object nextElement();
    }
}
