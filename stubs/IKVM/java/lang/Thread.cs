// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Thread, over System.Threading.Thread.
using System.Runtime.CompilerServices;

namespace java.lang
{
    public class Thread : Object, Runnable
    {
        private static readonly ConditionalWeakTable<global::System.Threading.Thread, Thread> threads = new ConditionalWeakTable<global::System.Threading.Thread, Thread>();
        private static long nextId;
        private static int threadNumber;

        private readonly Runnable target;
        private global::System.Threading.Thread thread;
        private string name;
        private bool daemon;
        private int priority = NORM_PRIORITY;
        private readonly long id;
        private volatile bool interruptFlag;

        public const int MIN_PRIORITY = 1;
        public const int NORM_PRIORITY = 5;
        public const int MAX_PRIORITY = 10;

        public Thread() : this(null, null)
        {
        }

        public Thread(Runnable target) : this(target, null)
        {
        }

        public Thread(string name) : this(null, name)
        {
        }

        public Thread(Runnable target, string name)
        {
            this.target = target;
            this.name = name ?? "Thread-" + global::System.Threading.Interlocked.Increment(ref threadNumber);
            id = global::System.Threading.Interlocked.Increment(ref nextId);
            Thread current = currentThreadOrNull();
            daemon = current != null && current.daemon;
        }

        private Thread(global::System.Threading.Thread existing)
        {
            thread = existing;
            name = existing.Name ?? (existing.ManagedThreadId == 1 ? "main" : "Thread-" + existing.ManagedThreadId);
            daemon = existing.IsBackground;
            id = global::System.Threading.Interlocked.Increment(ref nextId);
        }

        private static Thread currentThreadOrNull()
        {
            threads.TryGetValue(global::System.Threading.Thread.CurrentThread, out Thread t);
            return t;
        }

        public static Thread currentThread()
        {
            return threads.GetValue(global::System.Threading.Thread.CurrentThread, t => new Thread(t));
        }

        public virtual void run()
        {
            target?.run();
        }

        public void start()
        {
            lock (this)
            {
                if (thread != null)
                {
                    throw new IllegalThreadStateException();
                }
                thread = new global::System.Threading.Thread(Body);
                thread.IsBackground = daemon;
                thread.Name = name;
                threads.Add(thread, this);
                thread.Start();
            }
        }

        private void Body()
        {
            try
            {
                run();
            }
            catch (global::System.Threading.ThreadInterruptedException)
            {
            }
            catch (global::System.Exception e)
            {
                global::System.Console.Error.WriteLine("Exception in thread \"" + name + "\" " + e);
            }
        }

        public static void sleep(long millis)
        {
            if (millis < 0)
            {
                throw new IllegalArgumentException("timeout value is negative");
            }
            Thread current = currentThreadOrNull();
            if (current != null && current.interruptFlag)
            {
                current.interruptFlag = false;
                throw new InterruptedException("sleep interrupted");
            }
            try
            {
                global::System.Threading.Thread.Sleep(global::System.TimeSpan.FromMilliseconds(millis));
            }
            catch (global::System.Threading.ThreadInterruptedException)
            {
                if (current != null)
                {
                    current.interruptFlag = false;
                }
                throw new InterruptedException("sleep interrupted");
            }
        }

        public static void sleep(long millis, int nanos)
        {
            sleep(millis + (nanos >= 500000 ? 1 : 0));
        }

        public static void yield()
        {
            global::System.Threading.Thread.Yield();
        }

        public void interrupt()
        {
            interruptFlag = true;
            thread?.Interrupt();
        }

        public bool isInterrupted()
        {
            return interruptFlag;
        }

        public static bool interrupted()
        {
            Thread t = currentThread();
            bool was = t.interruptFlag;
            t.interruptFlag = false;
            return was;
        }

        public bool isAlive()
        {
            global::System.Threading.Thread t = thread;
            return t != null && t.IsAlive;
        }

        public void join()
        {
            try
            {
                thread?.Join();
            }
            catch (global::System.Threading.ThreadInterruptedException)
            {
                throw new InterruptedException();
            }
        }

        public void join(long millis)
        {
            if (millis == 0)
            {
                join();
                return;
            }
            try
            {
                thread?.Join(global::System.TimeSpan.FromMilliseconds(millis));
            }
            catch (global::System.Threading.ThreadInterruptedException)
            {
                throw new InterruptedException();
            }
        }

        public void setName(string name)
        {
            this.name = name ?? throw new NullPointerException("name cannot be null");
        }

        public string getName() => name;

        public void setDaemon(bool on)
        {
            if (isAlive())
            {
                throw new IllegalThreadStateException();
            }
            daemon = on;
        }

        public bool isDaemon() => daemon;

        public void setPriority(int newPriority)
        {
            if (newPriority < MIN_PRIORITY || newPriority > MAX_PRIORITY)
            {
                throw new IllegalArgumentException();
            }
            priority = newPriority;
        }

        public int getPriority() => priority;

        public long getId() => id;

        public override string toString() => "Thread[" + name + "," + priority + ",main]";
    }
}
