using ch.qos.logback.classic;
using ch.qos.logback.classic.spi;
using log4net;

namespace Evsazo.Agent.BL.DotNet.CommonTools
{
    /// <summary>
    /// A logback appender that hands each Java-side log event to log4net, under the event's logger name
    /// and at the matching level.
    /// </summary>
    public class LogbackProxy : ch.qos.logback.core.AppenderBase
    {
        protected override void append(object eventObject)
        {
            var loggingEvent = eventObject as ILoggingEvent;
            if (loggingEvent == null)
            {
                return;
            }
            ILog log = LogManager.GetLogger(loggingEvent.getLoggerName() ?? "java");
            int level = loggingEvent.getLevel()?.levelInt ?? Level.DEBUG_INT;
            string message = loggingEvent.getFormattedMessage();
            System.Exception throwable = loggingEvent.getThrowable();
            if (level >= Level.ERROR_INT)
            {
                log.Error(message, throwable);
            }
            else if (level >= Level.WARN_INT)
            {
                log.Warn(message, throwable);
            }
            else if (level >= Level.INFO_INT)
            {
                log.Info(message, throwable);
            }
            else
            {
                log.Debug(message, throwable);
            }
        }
    }
}
