// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.URISyntaxException.
namespace java.net
{
    public class URISyntaxException : java.lang.Exception
    {
        public URISyntaxException(string input, string reason) : base(reason + ": " + input)
        {
        }
    }
}
