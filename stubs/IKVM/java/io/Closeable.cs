// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.Closeable.
namespace java.io
{
    public interface Closeable : java.lang.AutoCloseable
    {
    }
}
