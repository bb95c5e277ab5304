// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Timer, one-shot schedules over System.Threading.Timer.
namespace java.util
{
    public class Timer : java.lang.Object
    {
        private readonly global::System.Collections.Generic.List<global::System.Threading.Timer> timers = new global::System.Collections.Generic.List<global::System.Threading.Timer>();
        private bool cancelled;

        public Timer()
        {
        }

        public Timer(bool isDaemon)
        {
        }

        /// <summary>Runs the task once after delay milliseconds.</summary>
        public virtual void schedule(TimerTask task, long delay)
        {
            if (delay < 0)
            {
                throw new java.lang.IllegalArgumentException("Negative delay.");
            }
            lock (timers)
            {
                if (cancelled)
                {
                    throw new java.lang.IllegalStateException("Timer already cancelled.");
                }
                global::System.Threading.Timer t = null;
                t = new global::System.Threading.Timer(_ =>
                {
                    lock (timers)
                    {
                        timers.Remove(t);
                        t?.Dispose();
                        if (cancelled)
                        {
                            return;
                        }
                    }
                    if (!task.cancelled)
                    {
                        task.cancelled = true;
                        task.run();
                    }
                }, null, global::System.Threading.Timeout.Infinite, global::System.Threading.Timeout.Infinite);
                timers.Add(t);
                t.Change(delay, global::System.Threading.Timeout.Infinite);
            }
        }

        /// <summary>Runs the task after delay milliseconds and then every period milliseconds until it or the timer is cancelled.</summary>
        public virtual void scheduleAtFixedRate(TimerTask task, long delay, long period)
        {
            if (delay < 0)
            {
                throw new java.lang.IllegalArgumentException("Negative delay.");
            }
            if (period <= 0)
            {
                throw new java.lang.IllegalArgumentException("Non-positive period.");
            }
            lock (timers)
            {
                if (cancelled)
                {
                    throw new java.lang.IllegalStateException("Timer already cancelled.");
                }
                global::System.Threading.Timer t = null;
                t = new global::System.Threading.Timer(_ =>
                {
                    lock (timers)
                    {
                        if (cancelled || task.cancelled)
                        {
                            timers.Remove(t);
                            t?.Dispose();
                            return;
                        }
                    }
                    task.run();
                }, null, global::System.Threading.Timeout.Infinite, global::System.Threading.Timeout.Infinite);
                timers.Add(t);
                t.Change(delay, period);
            }
        }

        /// <summary>Drops every task not yet run; a task already running finishes.</summary>
        public virtual void cancel()
        {
            lock (timers)
            {
                cancelled = true;
                foreach (var t in timers)
                {
                    t.Dispose();
                }
                timers.Clear();
            }
        }
    }
}
