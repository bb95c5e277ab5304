// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.InterruptedIOException.
namespace java.io
{
    public class InterruptedIOException : IOException
    {
        public InterruptedIOException()
        {
        }

        public InterruptedIOException(string message) : base(message)
        {
        }
    }
}
