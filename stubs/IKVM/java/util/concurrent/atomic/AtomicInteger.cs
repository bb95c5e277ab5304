// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.concurrent.atomic.AtomicInteger (over System.Threading.Interlocked).
namespace java.util.concurrent.atomic
{
    public class AtomicInteger : java.lang.Number
    {
        private int value;

        public AtomicInteger()
        {
        }

        public AtomicInteger(int initialValue)
        {
            value = initialValue;
        }

        public int get() => global::System.Threading.Interlocked.CompareExchange(ref value, 0, 0);

        public void set(int newValue) => global::System.Threading.Interlocked.Exchange(ref value, newValue);

        public int getAndSet(int newValue) => global::System.Threading.Interlocked.Exchange(ref value, newValue);

        public bool compareAndSet(int expect, int update) => global::System.Threading.Interlocked.CompareExchange(ref value, update, expect) == expect;

        public int addAndGet(int delta) => global::System.Threading.Interlocked.Add(ref value, delta);

        public int getAndAdd(int delta) => global::System.Threading.Interlocked.Add(ref value, delta) - delta;

        public int incrementAndGet() => global::System.Threading.Interlocked.Increment(ref value);

        public int decrementAndGet() => global::System.Threading.Interlocked.Decrement(ref value);

        public int getAndIncrement() => global::System.Threading.Interlocked.Increment(ref value) - 1;

        public int getAndDecrement() => global::System.Threading.Interlocked.Decrement(ref value) + 1;

        public override int intValue() => (int)get();

        public override long longValue() => get();

        public override float floatValue() => get();

        public override double doubleValue() => get();

        public override string toString() => get().ToString();
    }
}
