// Stand-in for Logback (ch.qos.logback.classic.spi.ILoggingEvent): one logged message.
namespace ch.qos.logback.classic.spi
{
    public interface ILoggingEvent
    {
        ch.qos.logback.classic.Level getLevel();
        string getLoggerName();
        string getMessage();
        string getFormattedMessage();
        string getThreadName();
        long getTimeStamp();
        System.Exception getThrowable();
    }
}
