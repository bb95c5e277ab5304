// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Collection.
namespace java.util
{
    public interface Collection : java.lang.Iterable
    {
        int size();

        bool isEmpty();

        bool contains(object o);

        object[] toArray();

        object[] toArray(object[] a);

        bool add(object e);

        bool remove(object o);

        bool containsAll(Collection c);

        bool addAll(Collection c);

        bool removeAll(Collection c);

        bool retainAll(Collection c);

        void clear();
    }
}
