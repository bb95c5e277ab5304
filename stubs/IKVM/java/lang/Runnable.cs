// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Runnable.
namespace java.lang
{
    public interface Runnable
    {
        void run();
    }
}
