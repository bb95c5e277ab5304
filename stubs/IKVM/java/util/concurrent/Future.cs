// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.concurrent.Future, over a System.Threading.Tasks.Task.
namespace java.util.concurrent
{
    public interface Future
    {
        bool cancel(bool mayInterruptIfRunning);

        bool isCancelled();

        bool isDone();

        object get();
    }
}
