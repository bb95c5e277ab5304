// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.concurrent.CancellationException.
namespace java.util.concurrent
{
    public class CancellationException : java.lang.IllegalStateException
    {
        public CancellationException()
        {
        }

        public CancellationException(string message) : base(message)
        {
        }
    }
}
