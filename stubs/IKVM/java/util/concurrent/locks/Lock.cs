// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.concurrent.locks.Lock.
namespace java.util.concurrent.locks
{
    public interface Lock
    {
        void @lock();

        void unlock();

        bool tryLock();
    }
}
