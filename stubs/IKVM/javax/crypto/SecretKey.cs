// Stand-in for the Java class library as IKVM exposes it to .NET: javax.crypto.SecretKey.
namespace javax.crypto
{
    public interface SecretKey : java.security.Key
    {
    }
}
