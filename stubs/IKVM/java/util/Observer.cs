// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Observer.
namespace java.util
{
    public interface Observer
    {
        void update(Observable o, object arg);
    }
}
