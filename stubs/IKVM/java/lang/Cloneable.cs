// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Cloneable (marker interface).
namespace java.lang
{
    public interface Cloneable
    {
    }
}
