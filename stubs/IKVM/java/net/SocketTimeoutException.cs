// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.SocketTimeoutException. A connect or read timed out.
namespace java.net
{
    public class SocketTimeoutException : java.io.InterruptedIOException
    {
        public SocketTimeoutException()
        {
        }

        public SocketTimeoutException(string message) : base(message)
        {
        }
    }
}
