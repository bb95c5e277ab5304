// Stand-in for Logback (ch.qos.logback.classic.Logger): a named logger with a level and appenders; events go to its own
// appenders and then to its ancestors' (names split at '.', "ROOT" last), as Logback's additivity does.
namespace ch.qos.logback.classic
{
    public sealed class Logger : global::java.lang.Object
    {
        public const string ROOT_LOGGER_NAME = "ROOT";

        private readonly string name;
        private readonly Logger parent;
        private volatile Level level;
        private readonly System.Collections.Generic.List<ch.qos.logback.core.Appender> appenders = new System.Collections.Generic.List<ch.qos.logback.core.Appender>();

        internal Logger(string name, Logger parent)
        {
            this.name = name;
            this.parent = parent;
        }

        public string getName() => name;
        public void setLevel(Level newLevel) => level = newLevel;
        public Level getLevel() => level;

        /// <summary>The level in force: this logger's, else the nearest ancestor's (DEBUG at the root when none is set).</summary>
        public Level getEffectiveLevel()
        {
            for (Logger l = this; l != null; l = l.parent)
                if (l.level != null) return l.level;
            return Level.DEBUG;
        }

        public void addAppender(ch.qos.logback.core.Appender appender)
        {
            lock (appenders) if (!appenders.Contains(appender)) appenders.Add(appender);
        }

        public bool detachAppender(ch.qos.logback.core.Appender appender)
        {
            lock (appenders) return appenders.Remove(appender);
        }

        internal void CallAppenders(ch.qos.logback.classic.spi.ILoggingEvent ev)
        {
            if (ev.getLevel().levelInt < getEffectiveLevel().levelInt) return;
            for (Logger l = this; l != null; l = l.parent)
            {
                ch.qos.logback.core.Appender[] current;
                lock (l.appenders) current = l.appenders.ToArray();
                foreach (var a in current) a.doAppend(ev);
            }
        }
    }
}
