// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.concurrent.ExecutorService.
namespace java.util.concurrent
{
    public interface ExecutorService : Executor
    {
        Future submit(java.lang.Runnable task);

        void shutdown();

        java.util.List shutdownNow();

        bool isShutdown();
    }
}
