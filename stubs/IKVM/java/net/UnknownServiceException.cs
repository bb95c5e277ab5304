// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.UnknownServiceException.
namespace java.net
{
    public class UnknownServiceException : java.io.IOException
    {
        public UnknownServiceException(string msg) : base(msg)
        {
        }
    }
}
