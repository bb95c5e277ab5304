// Stand-in for Logback (ch.qos.logback.classic.spi.LoggingEvent): an event made from an SLF4J call.
namespace ch.qos.logback.classic.spi
{
    public class LoggingEvent : global::java.lang.Object, ILoggingEvent
    {
        private readonly ch.qos.logback.classic.Level level;
        private readonly string loggerName;
        private readonly string message;
        private readonly System.Exception throwable;
        private readonly long timeStamp = global::java.lang.System.currentTimeMillis();
        private readonly string threadName = System.Threading.Thread.CurrentThread.Name ?? ("Thread-" + System.Threading.Thread.CurrentThread.ManagedThreadId);

        public LoggingEvent(string loggerName, ch.qos.logback.classic.Level level, string message, System.Exception throwable)
        {
            this.loggerName = loggerName;
            this.level = level;
            this.message = message;
            this.throwable = throwable;
        }

        public ch.qos.logback.classic.Level getLevel() => level;
        public string getLoggerName() => loggerName;
        public string getMessage() => message;
        public string getFormattedMessage() => message;
        public string getThreadName() => threadName;
        public long getTimeStamp() => timeStamp;
        public System.Exception getThrowable() => throwable;
        public override string toString() => "[" + level + "] " + message;
    }
}
