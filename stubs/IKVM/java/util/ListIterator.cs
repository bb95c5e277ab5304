// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.ListIterator.
namespace java.util
{
    public interface ListIterator : Iterator
    {
        bool hasPrevious();

        object previous();

        int nextIndex();

        int previousIndex();

        void set(object e);

        void add(object e);
    }
}
