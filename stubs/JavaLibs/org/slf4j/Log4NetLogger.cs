// Stand-in for the SLF4J binding: an org.slf4j.Logger that writes to a log4net logger ("{}" placeholders as SLF4J formats them)
// and hands each event to the Logback logger tree (ch.qos.logback.classic.LoggerContext) for any appenders attached there.
namespace org.slf4j
{
    internal sealed class Log4NetLogger : Logger
    {
        private readonly log4net.ILog log;

        internal Log4NetLogger(log4net.ILog log) { this.log = log; }

        /// <summary>SLF4J message formatting: each "{}" takes the next argument; a trailing exception argument is the throwable.</summary>
        internal static string Format(string format, object[] args, out System.Exception thrown)
        {
            thrown = null;
            if (format == null) return null;
            int used = 0;
            var sb = new System.Text.StringBuilder();
            int i = 0;
            while (i < format.Length)
            {
                int j = format.IndexOf("{}", i, System.StringComparison.Ordinal);
                if (j < 0 || args == null || used >= args.Length) { sb.Append(format, i, format.Length - i); break; }
                if (j > 0 && format[j - 1] == '\\') { sb.Append(format, i, j - 1 - i).Append("{}"); i = j + 2; continue; }
                sb.Append(format, i, j - i).Append(args[used] == null ? "null" : args[used].ToString());
                used++;
                i = j + 2;
            }
            if (args != null && args.Length > used && args[args.Length - 1] is System.Exception ex) thrown = ex;
            return sb.ToString();
        }

        private void Write(int level, string format, object[] args)
        {
            System.Exception ex;
            string msg = Format(format, args, out ex);
            Write(level, msg, ex);
        }

        private static readonly ch.qos.logback.classic.Level[] LogbackLevels =
        {
            ch.qos.logback.classic.Level.TRACE, ch.qos.logback.classic.Level.DEBUG, ch.qos.logback.classic.Level.INFO,
            ch.qos.logback.classic.Level.WARN, ch.qos.logback.classic.Level.ERROR,
        };

        private void Write(int level, string msg, System.Exception ex)
        {
            ch.qos.logback.classic.LoggerContext.Instance.Dispatch(log.Logger.Name, LogbackLevels[level], msg, ex);
            switch (level)
            {
                case 0: case 1: if (log.IsDebugEnabled) log.Debug(msg, ex); break;
                case 2: if (log.IsInfoEnabled) log.Info(msg, ex); break;
                case 3: if (log.IsWarnEnabled) log.Warn(msg, ex); break;
                default: if (log.IsErrorEnabled) log.Error(msg, ex); break;
            }
        }

        public string getName() => log.Logger.Name;
        public bool isTraceEnabled() => log.IsDebugEnabled;
        public bool isDebugEnabled() => log.IsDebugEnabled;
        public bool isInfoEnabled() => log.IsInfoEnabled;
        public bool isWarnEnabled() => log.IsWarnEnabled;
        public bool isErrorEnabled() => log.IsErrorEnabled;

        public void trace(string msg) => Write(0, msg, (System.Exception)null);
        public void trace(string format, object arg) => Write(0, format, new[] { arg });
        public void trace(string format, object arg1, object arg2) => Write(0, format, new[] { arg1, arg2 });
        public void trace(string format, params object[] args) => Write(0, format, args);
        public void trace(string msg, System.Exception t) => Write(0, msg, t);
        public void debug(string msg) => Write(1, msg, (System.Exception)null);
        public void debug(string format, object arg) => Write(1, format, new[] { arg });
        public void debug(string format, object arg1, object arg2) => Write(1, format, new[] { arg1, arg2 });
        public void debug(string format, params object[] args) => Write(1, format, args);
        public void debug(string msg, System.Exception t) => Write(1, msg, t);
        public void info(string msg) => Write(2, msg, (System.Exception)null);
        public void info(string format, object arg) => Write(2, format, new[] { arg });
        public void info(string format, object arg1, object arg2) => Write(2, format, new[] { arg1, arg2 });
        public void info(string format, params object[] args) => Write(2, format, args);
        public void info(string msg, System.Exception t) => Write(2, msg, t);
        public void warn(string msg) => Write(3, msg, (System.Exception)null);
        public void warn(string format, object arg) => Write(3, format, new[] { arg });
        public void warn(string format, object arg1, object arg2) => Write(3, format, new[] { arg1, arg2 });
        public void warn(string format, params object[] args) => Write(3, format, args);
        public void warn(string msg, System.Exception t) => Write(3, msg, t);
        public void error(string msg) => Write(4, msg, (System.Exception)null);
        public void error(string format, object arg) => Write(4, format, new[] { arg });
        public void error(string format, object arg1, object arg2) => Write(4, format, new[] { arg1, arg2 });
        public void error(string format, params object[] args) => Write(4, format, args);
        public void error(string msg, System.Exception t) => Write(4, msg, t);
    }
}
