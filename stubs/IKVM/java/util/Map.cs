// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Map and Map.Entry.
namespace java.util
{
    public interface Map
    {
        int size();

        bool isEmpty();

        bool containsKey(object key);

        bool containsValue(object value);

        object get(object key);

        object put(object key, object value);

        object remove(object key);

        void putAll(Map m);

        void clear();

        Set keySet();

        Collection values();

        Set entrySet();

        object getOrDefault(object key, object defaultValue);

        object putIfAbsent(object key, object value);

        bool equals(object o);

        int hashCode();

        public interface Entry
        {
            object getKey();

            object getValue();

            object setValue(object value);
        }
    }
}
