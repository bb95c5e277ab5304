// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.PublicKey.
namespace java.security
{
    public interface PublicKey : Key
    {
    }
}
