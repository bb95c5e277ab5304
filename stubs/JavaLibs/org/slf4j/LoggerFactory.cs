// Stand-in for the SLF4J API (org.slf4j.LoggerFactory) as IKVM exposes it; loggers are log4net loggers.
namespace org.slf4j
{
    public sealed class LoggerFactory
    {
        private LoggerFactory() { }

        public static Logger getLogger(string name)
        {
            return new Log4NetLogger(log4net.LogManager.GetLogger(typeof(LoggerFactory).Assembly, name ?? "ROOT"));
        }

        public static Logger getLogger(global::java.lang.Class clazz)
        {
            return getLogger(clazz == null ? null : clazz.getName());
        }

        public static Logger getLogger(System.Type type)
        {
            return getLogger(type == null ? null : type.FullName);
        }

        /// <summary>The logger factory in use: the Logback logger tree, whose appenders also get every event.</summary>
        public static object getILoggerFactory()
        {
            return ch.qos.logback.classic.LoggerContext.Instance;
        }
    }
}
