// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Iterator.
namespace java.util
{
    public interface Iterator
    {
        bool hasNext();

        object next();

        void remove();
    }
}
