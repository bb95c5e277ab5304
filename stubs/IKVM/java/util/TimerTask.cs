// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.TimerTask, a task that a java.util.Timer runs once.
namespace java.util
{
    public abstract class TimerTask : java.lang.Object, java.lang.Runnable
    {
        internal volatile bool cancelled;

        protected TimerTask()
        {
        }

        public abstract void run();

        /// <summary>Stops the task from running if it has not run yet; true when that was so.</summary>
        public virtual bool cancel()
        {
            bool was = !cancelled;
            cancelled = true;
            return was;
        }
    }
}
