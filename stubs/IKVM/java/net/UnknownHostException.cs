// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.UnknownHostException. The host name could not be resolved.
namespace java.net
{
    public class UnknownHostException : java.io.IOException
    {
        public UnknownHostException()
        {
        }

        public UnknownHostException(string message) : base(message)
        {
        }
    }
}
