// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.function.Function.
namespace java.util.function
{
    public interface Function
    {
        object apply(object t);
    }
}
