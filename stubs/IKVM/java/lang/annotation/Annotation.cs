// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.annotation.Annotation.
namespace java.lang.annotation
{
    public interface Annotation
    {
        Class annotationType();
    }
}
