// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Iterator.
namespace java.util
{
    public interface Iterator
    {
        bool hasNext();

        object next();

        void remove();

        // Java's default methods, as IKVM compiles calls to them from classes that implement the interface.
        public static class __DefaultMethods
        {
            public static void forEachRemaining(Iterator it, function.Consumer action)
            {
                java.util.Objects.requireNonNull(action);
                while (it.hasNext())
                {
                    action.accept(it.next());
                }
            }
        }
    }
}
