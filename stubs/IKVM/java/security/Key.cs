// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.Key.
namespace java.security
{
    public interface Key
    {
        string getAlgorithm();

        string getFormat();

        byte[] getEncoded();
    }
}
