// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.NoSuchAlgorithmException.
namespace java.security
{
    public class NoSuchAlgorithmException : GeneralSecurityException
    {
        public NoSuchAlgorithmException(string msg) : base(msg)
        {
        }
    }
}
