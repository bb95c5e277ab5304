// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.SocketException. A socket error.
namespace java.net
{
    public class SocketException : java.io.IOException
    {
        public SocketException()
        {
        }

        public SocketException(string message) : base(message)
        {
        }
    }
}
