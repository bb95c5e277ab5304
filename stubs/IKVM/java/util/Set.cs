// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Set.
namespace java.util
{
    public interface Set : Collection, global::System.Collections.IEnumerable // IKVM gives Java collections IEnumerable, so foreach works on them
    {
        new bool equals(object o);

        new int hashCode();

        // Java's default methods, as IKVM compiles calls to them from classes that implement the interface.
        public static new class __DefaultMethods
        {
            public static Spliterator spliterator(Set s)
            {
                return Collection.__DefaultMethods.spliterator(s);
            }
        }
    }
}
