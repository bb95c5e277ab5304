// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.concurrent.ExecutionException, thrown by Future.get when the task threw.
namespace java.util.concurrent
{
    public class ExecutionException : java.lang.Exception
    {
        public ExecutionException(global::System.Exception cause) : base(cause)
        {
        }
    }
}
