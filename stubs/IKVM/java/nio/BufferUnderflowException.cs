// Stand-in for the Java class library as IKVM exposes it to .NET: java.nio.BufferUnderflowException.
namespace java.nio
{
    public class BufferUnderflowException : java.lang.RuntimeException
    {
        public BufferUnderflowException()
        {
        }
    }
}
