// Stand-in for the Java class library as IKVM exposes it to .NET: java.nio.BufferOverflowException.
namespace java.nio
{
    public class BufferOverflowException : java.lang.RuntimeException
    {
        public BufferOverflowException()
        {
        }
    }
}
