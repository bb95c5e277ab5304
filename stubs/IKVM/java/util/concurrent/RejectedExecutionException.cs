// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.concurrent.RejectedExecutionException.
namespace java.util.concurrent
{
    public class RejectedExecutionException : java.lang.RuntimeException
    {
        public RejectedExecutionException()
        {
        }

        public RejectedExecutionException(string message) : base(message)
        {
        }
    }
}
