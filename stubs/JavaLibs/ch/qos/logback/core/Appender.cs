// Stand-in for Logback (ch.qos.logback.core.Appender): receives logging events.
namespace ch.qos.logback.core
{
    public interface Appender
    {
        string getName();
        void setName(string name);
        void setContext(Context context);
        void doAppend(object eventObject);
        void start();
        void stop();
        bool isStarted();
    }
}
