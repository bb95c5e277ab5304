// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.PrivateKey.
namespace java.security
{
    public interface PrivateKey : Key
    {
    }
}
