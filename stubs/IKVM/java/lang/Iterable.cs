// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Iterable.
namespace java.lang
{
    public interface Iterable
    {
        java.util.Iterator iterator();

        // Java's default methods, as IKVM compiles calls to them from classes that implement the interface.
        public static class __DefaultMethods
        {
            public static void forEach(Iterable iterable, java.util.function.Consumer action)
            {
                java.util.Objects.requireNonNull(action);
                java.util.Iterator it = iterable.iterator();
                while (it.hasNext())
                {
                    action.accept(it.next());
                }
            }
        }
    }
}
