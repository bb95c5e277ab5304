// Stand-in for the SLF4J API (org.slf4j.Logger) as IKVM exposes it; the loggers write to log4net.
namespace org.slf4j
{
    public interface Logger
    {
        string getName();
        bool isTraceEnabled();
        bool isDebugEnabled();
        bool isInfoEnabled();
        bool isWarnEnabled();
        bool isErrorEnabled();
        void trace(string msg);
        void trace(string format, object arg);
        void trace(string format, object arg1, object arg2);
        void trace(string format, params object[] args);
        void trace(string msg, System.Exception t);
        void debug(string msg);
        void debug(string format, object arg);
        void debug(string format, object arg1, object arg2);
        void debug(string format, params object[] args);
        void debug(string msg, System.Exception t);
        void info(string msg);
        void info(string format, object arg);
        void info(string format, object arg1, object arg2);
        void info(string format, params object[] args);
        void info(string msg, System.Exception t);
        void warn(string msg);
        void warn(string format, object arg);
        void warn(string format, object arg1, object arg2);
        void warn(string format, params object[] args);
        void warn(string msg, System.Exception t);
        void error(string msg);
        void error(string format, object arg);
        void error(string format, object arg1, object arg2);
        void error(string format, params object[] args);
        void error(string msg, System.Exception t);
    }
}
