// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.function.Predicate.
namespace java.util.function
{
    public interface Predicate
    {
        bool test(object t);
    }
}
