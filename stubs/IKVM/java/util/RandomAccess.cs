// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.RandomAccess (marker interface).
namespace java.util
{
    public interface RandomAccess
    {
    }
}
