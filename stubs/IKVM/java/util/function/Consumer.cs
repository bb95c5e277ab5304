// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.function.Consumer.
namespace java.util.function
{
    public interface Consumer
    {
        void accept(object t);
    }
}
