// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.concurrent.atomic.AtomicLong (over System.Threading.Interlocked).
namespace java.util.concurrent.atomic
{
    public class AtomicLong : java.lang.Number
    {
        private long value;

        public AtomicLong()
        {
        }

        public AtomicLong(long initialValue)
        {
            value = initialValue;
        }

        public long get() => global::System.Threading.Interlocked.CompareExchange(ref value, 0, 0);

        public void set(long newValue) => global::System.Threading.Interlocked.Exchange(ref value, newValue);

        public long getAndSet(long newValue) => global::System.Threading.Interlocked.Exchange(ref value, newValue);

        public bool compareAndSet(long expect, long update) => global::System.Threading.Interlocked.CompareExchange(ref value, update, expect) == expect;

        public long addAndGet(long delta) => global::System.Threading.Interlocked.Add(ref value, delta);

        public long getAndAdd(long delta) => global::System.Threading.Interlocked.Add(ref value, delta) - delta;

        public long incrementAndGet() => global::System.Threading.Interlocked.Increment(ref value);

        public long decrementAndGet() => global::System.Threading.Interlocked.Decrement(ref value);

        public long getAndIncrement() => global::System.Threading.Interlocked.Increment(ref value) - 1;

        public long getAndDecrement() => global::System.Threading.Interlocked.Decrement(ref value) + 1;

        public override int intValue() => (int)get();

        public override long longValue() => get();

        public override float floatValue() => get();

        public override double doubleValue() => get();

        public override string toString() => get().ToString();
    }
}
