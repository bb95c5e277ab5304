// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.Flushable.
namespace java.io
{
    public interface Flushable
    {
        void flush();
    }
}
