// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.EmptyStackException.
namespace java.util
{
    public class EmptyStackException : java.lang.RuntimeException
    {
        public EmptyStackException()
        {
        }
    }
}
