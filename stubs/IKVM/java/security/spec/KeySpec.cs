// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.spec.KeySpec.
namespace java.security.spec
{
    public interface KeySpec
    {
    }
}
