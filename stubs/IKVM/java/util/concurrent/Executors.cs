// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.concurrent.Executors: thread pools over dedicated worker threads.
namespace java.util.concurrent
{
    public class Executors : java.lang.Object
    {
        private Executors()
        {
        }

        /// <summary>At most nThreads tasks run at once; the rest wait in submission order.</summary>
        public static ExecutorService newFixedThreadPool(int nThreads)
        {
            if (nThreads <= 0)
            {
                throw new java.lang.IllegalArgumentException();
            }
            return new PoolExecutor(nThreads);
        }

        /// <summary>Every task gets a thread at once (idle threads are reused).</summary>
        public static ExecutorService newCachedThreadPool()
        {
            return new PoolExecutor(int.MaxValue);
        }

        private sealed class TaskFuture : java.lang.Object, Future
        {
            internal readonly java.lang.Runnable task;
            private readonly global::System.Threading.ManualResetEventSlim done = new global::System.Threading.ManualResetEventSlim(false);
            private global::System.Exception failure;
            private volatile bool cancelled;
            private volatile bool started;

            internal TaskFuture(java.lang.Runnable task)
            {
                this.task = task;
            }

            internal void Run()
            {
                if (cancelled)
                {
                    done.Set();
                    return;
                }
                started = true;
                try
                {
                    task.run();
                }
                catch (global::System.Exception e)
                {
                    failure = e;
                }
                finally
                {
                    done.Set();
                }
            }

            public bool cancel(bool mayInterruptIfRunning)
            {
                if (started || done.IsSet)
                {
                    return false;
                }
                cancelled = true;
                return true;
            }

            public bool isCancelled() => cancelled;

            public bool isDone() => cancelled || done.IsSet;

            public object get()
            {
                if (cancelled)
                {
                    throw new CancellationException();
                }
                done.Wait();
                if (failure != null)
                {
                    throw new ExecutionException(failure);
                }
                return null;
            }
        }

        private sealed class PoolExecutor : java.lang.Object, ExecutorService
        {
            private readonly int maxThreads;
            private readonly global::System.Collections.Generic.Queue<TaskFuture> queue = new global::System.Collections.Generic.Queue<TaskFuture>();
            private int threads;
            private int idle;
            private bool isShut;

            internal PoolExecutor(int maxThreads)
            {
                this.maxThreads = maxThreads;
            }

            public void execute(java.lang.Runnable command) => submit(command);

            public Future submit(java.lang.Runnable task)
            {
                if (task == null)
                {
                    throw new java.lang.NullPointerException();
                }
                var future = new TaskFuture(task);
                lock (queue)
                {
                    if (isShut)
                    {
                        throw new RejectedExecutionException("Executor has been shut down.");
                    }
                    queue.Enqueue(future);
                    if (idle > 0)
                    {
                        global::System.Threading.Monitor.Pulse(queue);
                    }
                    else if (threads < maxThreads)
                    {
                        threads++;
                        var thread = new global::System.Threading.Thread(Work);
                        thread.IsBackground = true;
                        thread.Start();
                    }
                }
                return future;
            }

            private void Work()
            {
                while (true)
                {
                    TaskFuture next;
                    lock (queue)
                    {
                        while (queue.Count == 0)
                        {
                            if (isShut)
                            {
                                threads--;
                                return;
                            }
                            idle++;
                            // An idle cached thread ends after a minute, as in Java.
                            bool woke = global::System.Threading.Monitor.Wait(queue, 60000);
                            idle--;
                            if (!woke && queue.Count == 0)
                            {
                                threads--;
                                return;
                            }
                        }
                        next = queue.Dequeue();
                    }
                    next.Run();
                }
            }

            /// <summary>Queued tasks still run; no new ones are taken.</summary>
            public void shutdown()
            {
                lock (queue)
                {
                    isShut = true;
                    global::System.Threading.Monitor.PulseAll(queue);
                }
            }

            /// <summary>Drops the queued tasks and returns them; running ones finish.</summary>
            public java.util.List shutdownNow()
            {
                var list = new java.util.ArrayList();
                lock (queue)
                {
                    isShut = true;
                    while (queue.Count > 0)
                    {
                        list.add(queue.Dequeue().task);
                    }
                    global::System.Threading.Monitor.PulseAll(queue);
                }
                return list;
            }

            public bool isShutdown()
            {
                lock (queue)
                {
                    return isShut;
                }
            }
        }
    }
}
