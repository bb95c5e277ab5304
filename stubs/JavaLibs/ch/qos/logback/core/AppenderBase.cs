// Stand-in for Logback (ch.qos.logback.core.AppenderBase): a started appender passes each event to append.
namespace ch.qos.logback.core
{
    public abstract class AppenderBase : global::java.lang.Object, Appender
    {
        protected volatile bool started;
        protected Context context;
        protected string name;
        [System.ThreadStatic] private static bool guard;

        public virtual string getName() => name;
        public virtual void setName(string name) => this.name = name;
        public virtual void setContext(Context context) => this.context = context;
        public virtual Context getContext() => context;
        public virtual void start() => started = true;
        public virtual void stop() => started = false;
        public virtual bool isStarted() => started;

        /// <summary>Appends when started; an event logged from inside append is dropped, as Logback's re-entrance guard does.</summary>
        public virtual void doAppend(object eventObject)
        {
            if (!started || guard) return;
            guard = true;
            try { append(eventObject); }
            finally { guard = false; }
        }

        protected abstract void append(object eventObject);
    }
}
