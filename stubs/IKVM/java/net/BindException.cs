// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.BindException.
namespace java.net
{
    public class BindException : SocketException
    {
        public BindException(string msg) : base(msg)
        {
        }

        public BindException()
        {
        }
    }
}
