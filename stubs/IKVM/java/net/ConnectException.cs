// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.ConnectException. Signals that a connection was refused by the remote host.
namespace java.net
{
    public class ConnectException : java.net.SocketException
    {
        public ConnectException()
        {
        }

        public ConnectException(string message) : base(message)
        {
        }
    }
}
