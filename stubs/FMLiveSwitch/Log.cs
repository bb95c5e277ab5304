// Stand-in for the FM.LiveSwitch .NET SDK: the SDK's log, dispatched to the registered providers by level.
using System;
using System.Collections.Generic;
using System.Threading;

namespace FM.LiveSwitch
{
    public enum LogLevel { Verbose = 1, Debug = 2, Info = 3, Warn = 4, Error = 5, Fatal = 6, None = 7 }

    public class LogEvent
    {
        public DateTime Timestamp { get; internal set; }
        public LogLevel Level { get; internal set; }
        public string Tag { get; internal set; }
        public string Scope { get; internal set; }
        public string Message { get; internal set; }
        public Exception Exception { get; internal set; }
        public int ThreadId { get; internal set; }
    }

    public abstract class LogProvider
    {
        private LogLevel? level;

        protected LogProvider()
        {
        }

        protected LogProvider(LogLevel level)
        {
            this.level = level;
        }

        /// <summary>A provider without its own level follows Log.DefaultLogLevel.</summary>
        public LogLevel Level
        {
            get { return level ?? FM.LiveSwitch.Log.DefaultLogLevel; }
            set { level = value; }
        }

        public void Log(LogEvent logEvent)
        {
            if (Level == LogLevel.None || logEvent.Level < Level) return;
            DoLog(logEvent);
        }

        protected abstract void DoLog(LogEvent logEvent);
    }

    public static class Log
    {
        private static readonly List<LogProvider> providers = new List<LogProvider>();

        public static LogLevel DefaultLogLevel { get; set; } = LogLevel.Info;

        public static void RegisterProvider(LogProvider provider)
        {
            lock (providers)
            {
                if (!providers.Contains(provider)) providers.Add(provider);
            }
        }

        public static void RemoveProvider(LogProvider provider)
        {
            lock (providers) providers.Remove(provider);
        }

        internal static void Write(LogLevel level, string tag, string message, Exception exception = null)
        {
            LogProvider[] targets;
            lock (providers) targets = providers.ToArray();
            var logEvent = new LogEvent
            {
                Timestamp = DateTime.UtcNow, Level = level, Tag = tag, Scope = "", Message = message,
                Exception = exception, ThreadId = Thread.CurrentThread.ManagedThreadId
            };
            foreach (var provider in targets) provider.Log(logEvent);
        }

        public static void Debug(string message) => Write(LogLevel.Debug, "FM.LiveSwitch", message);
        public static void Info(string message) => Write(LogLevel.Info, "FM.LiveSwitch", message);
        public static void Warn(string message, Exception exception = null) => Write(LogLevel.Warn, "FM.LiveSwitch", message, exception);
        public static void Error(string message, Exception exception = null) => Write(LogLevel.Error, "FM.LiveSwitch", message, exception);
    }
}
