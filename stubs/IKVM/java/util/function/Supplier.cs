// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.function.Supplier.
namespace java.util.function
{
    public interface Supplier
    {
        object get();
    }
}
