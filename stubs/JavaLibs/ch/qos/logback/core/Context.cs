// Stand-in for Logback (ch.qos.logback.core.Context): what appenders are attached to.
namespace ch.qos.logback.core
{
    public interface Context
    {
        string getName();
    }
}
