using FM.LiveSwitch;
using log4net;

namespace Evsazo.Agent.BL.LiveSwitch
{
    /// <summary>
    /// Routes the LiveSwitch SDK's log into log4net, under the SDK's tag, at the matching level.
    /// </summary>
    public class FmLog4NetLogProvider : LogProvider
    {
        protected override void DoLog(LogEvent logEvent)
        {
            ILog log = LogManager.GetLogger(string.IsNullOrEmpty(logEvent.Tag) ? "FM.LiveSwitch" : logEvent.Tag);
            switch (logEvent.Level)
            {
                case LogLevel.Verbose:
                case LogLevel.Debug:
                    log.Debug(logEvent.Message, logEvent.Exception);
                    break;
                case LogLevel.Info:
                    log.Info(logEvent.Message, logEvent.Exception);
                    break;
                case LogLevel.Warn:
                    log.Warn(logEvent.Message, logEvent.Exception);
                    break;
                case LogLevel.Error:
                    log.Error(logEvent.Message, logEvent.Exception);
                    break;
                case LogLevel.Fatal:
                    log.Fatal(logEvent.Message, logEvent.Exception);
                    break;
            }
        }
    }
}
