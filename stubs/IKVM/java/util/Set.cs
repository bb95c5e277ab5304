// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Set.
namespace java.util
{
    public interface Set : Collection
    {
    }
}
