namespace valmebex.mitavik
{
    /// <summary>
    /// A tagged logger: the level methods take a message, optionally a scope and an exception.
    /// Log.getLogger hands these out; AsyncLoggerBase implements them.
    /// </summary>
    public interface ILog
    {
        string getTag();
        bool isLogEnabled(LogLevel level);
        void flush();
        bool getIsVerboseEnabled();
        bool getIsDebugEnabled();
        bool getIsInfoEnabled();
        bool getIsWarnEnabled();
        bool getIsErrorEnabled();
        bool getIsFatalEnabled();
        void log(string message);
        void log(string scope, string message);
        void log(LogEvent logEvent);
        void verbose(string message);
        void verbose(string message, java.lang.Exception ex);
        void verbose(string scope, string message);
        void verbose(string scope, string message, java.lang.Exception ex);
        void debug(string message);
        void debug(string message, java.lang.Exception ex);
        void debug(string scope, string message);
        void debug(string scope, string message, java.lang.Exception ex);
        void info(string message);
        void info(string message, java.lang.Exception ex);
        void info(string scope, string message);
        void info(string scope, string message, java.lang.Exception ex);
        void warn(string message);
        void warn(string message, java.lang.Exception ex);
        void warn(string scope, string message);
        void warn(string scope, string message, java.lang.Exception ex);
        void error(string message);
        void error(string message, java.lang.Exception ex);
        void error(string scope, string message);
        void error(string scope, string message, java.lang.Exception ex);
        void fatal(string message);
        void fatal(string message, java.lang.Exception ex);
        void fatal(string scope, string message);
        void fatal(string scope, string message, java.lang.Exception ex);
    }
}
