// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Set.
namespace java.util
{
    public interface Set : Collection, global::System.Collections.IEnumerable // IKVM gives Java collections IEnumerable, so foreach works on them
    {
    }
}
