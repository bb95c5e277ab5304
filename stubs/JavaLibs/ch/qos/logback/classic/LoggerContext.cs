// Stand-in for Logback (ch.qos.logback.classic.LoggerContext): the logger tree that SLF4J's getILoggerFactory returns;
// every SLF4J event also reaches the appenders attached here.
namespace ch.qos.logback.classic
{
    public sealed class LoggerContext : global::java.lang.Object, ch.qos.logback.core.Context
    {
        internal static readonly LoggerContext Instance = new LoggerContext();

        private readonly System.Collections.Generic.Dictionary<string, Logger> loggers = new System.Collections.Generic.Dictionary<string, Logger>(System.StringComparer.Ordinal);
        private readonly Logger root = new Logger(Logger.ROOT_LOGGER_NAME, null);

        public string getName() => "default";

        public Logger getLogger(string name)
        {
            if (name == null || string.Equals(name, Logger.ROOT_LOGGER_NAME, System.StringComparison.OrdinalIgnoreCase)) return root;
            lock (loggers)
            {
                if (loggers.TryGetValue(name, out var l)) return l;
                int dot = name.LastIndexOf('.');
                Logger parent = dot > 0 ? getLogger(name.Substring(0, dot)) : root;
                l = new Logger(name, parent);
                loggers[name] = l;
                return l;
            }
        }

        internal void Dispatch(string loggerName, Level level, string message, System.Exception throwable)
        {
            getLogger(loggerName).CallAppenders(new ch.qos.logback.classic.spi.LoggingEvent(loggerName, level, message, throwable));
        }
    }
}
