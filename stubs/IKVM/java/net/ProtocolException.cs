// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.ProtocolException.
namespace java.net
{
    public class ProtocolException : java.io.IOException
    {
        public ProtocolException()
        {
        }

        public ProtocolException(string message) : base(message)
        {
        }
    }
}
