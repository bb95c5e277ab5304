// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.AutoCloseable.
namespace java.lang
{
    public interface AutoCloseable
    {
        void close();
    }
}
