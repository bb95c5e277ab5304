using System;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace Evsazo.Agent.BL
{
    /// <summary>
    /// Sets up log4net for the agent's programs: from a config file beside the program when there is one,
    /// else a rolling log file (or the console) at the given path; SetLogLevel moves the root level.
    /// </summary>
    public static class LogTools
    {
        private const string Pattern = "%date [%thread] %-5level %logger - %message%newline";

        /// <param name="logFilePath">the log file; null keeps the config file's appenders (or the console)</param>
        /// <param name="logLevel">a log4net level name (DEBUG, INFO, ...); null keeps the configured level</param>
        /// <param name="configFileName">a log4net XML config, relative to the program's folder</param>
        public static void Init(string logFilePath = null, string logLevel = null, string configFileName = null)
        {
            var hierarchy = (Hierarchy)LogManager.GetRepository();
            bool configured = false;

            if (!string.IsNullOrEmpty(configFileName))
            {
                var configFile = new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configFileName));
                if (configFile.Exists)
                {
                    log4net.Config.XmlConfigurator.ConfigureAndWatch(configFile);
                    configured = true;
                }
            }

            if (!string.IsNullOrEmpty(logFilePath))
            {
                var directory = Path.GetDirectoryName(logFilePath);
                if (!string.IsNullOrEmpty(directory))
                    Directory.CreateDirectory(directory);
                var layout = new PatternLayout(Pattern);
                var appender = new RollingFileAppender
                {
                    File = logFilePath,
                    AppendToFile = true,
                    RollingStyle = RollingFileAppender.RollingMode.Size,
                    MaxSizeRollBackups = 5,
                    MaximumFileSize = "10MB",
                    StaticLogFileName = true,
                    Layout = layout
                };
                appender.ActivateOptions();
                hierarchy.Root.AddAppender(appender);
                configured = true;
            }

            if (!configured && !hierarchy.Configured)
            {
                log4net.Config.BasicConfigurator.Configure(hierarchy);
            }

            if (!string.IsNullOrEmpty(logLevel))
            {
                var level = hierarchy.LevelMap[logLevel];
                if (level != null)
                    hierarchy.Root.Level = level;
            }
            hierarchy.Configured = true;
            hierarchy.RaiseConfigurationChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Android log priorities as log4net levels: 0 off, 1-2 all (verbose), 3 debug, 4 info, 5 warn, 6 error,
        /// 7 and more fatal (assert).
        /// </summary>
        public static void SetLogLevel(uint level)
        {
            var hierarchy = (Hierarchy)LogManager.GetRepository();
            hierarchy.Root.Level = ToLevel(level);
            hierarchy.RaiseConfigurationChanged(EventArgs.Empty);
        }

        public static Level ToLevel(uint level)
        {
            switch (level)
            {
                case 0: return Level.Off;
                case 1:
                case 2: return Level.All;
                case 3: return Level.Debug;
                case 4: return Level.Info;
                case 5: return Level.Warn;
                case 6: return Level.Error;
                default: return Level.Fatal;
            }
        }
    }
}
