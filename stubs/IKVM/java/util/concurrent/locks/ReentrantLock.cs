// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.concurrent.locks.ReentrantLock, over System.Threading.Monitor.
namespace java.util.concurrent.locks
{
    public class ReentrantLock : java.lang.Object, Lock
    {
        private readonly object sync = new object();

        public ReentrantLock()
        {
        }

        public virtual void @lock() => global::System.Threading.Monitor.Enter(sync);

        public virtual bool tryLock() => global::System.Threading.Monitor.TryEnter(sync);

        /// <summary>Throws IllegalMonitorStateException when the calling thread does not hold the lock.</summary>
        public virtual void unlock()
        {
            if (!global::System.Threading.Monitor.IsEntered(sync))
            {
                throw new java.lang.IllegalMonitorStateException();
            }
            global::System.Threading.Monitor.Exit(sync);
        }

        public virtual bool isHeldByCurrentThread() => global::System.Threading.Monitor.IsEntered(sync);
    }
}
