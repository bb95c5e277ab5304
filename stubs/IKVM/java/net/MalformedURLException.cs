// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.MalformedURLException. The URL text is not a valid URL.
namespace java.net
{
    public class MalformedURLException : java.io.IOException
    {
        public MalformedURLException()
        {
        }

        public MalformedURLException(string message) : base(message)
        {
        }
    }
}
