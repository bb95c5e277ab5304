// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.spec.InvalidKeySpecException.
namespace java.security.spec
{
    public class InvalidKeySpecException : java.security.GeneralSecurityException
    {
        public InvalidKeySpecException()
        {
        }

        public InvalidKeySpecException(string message) : base(message)
        {
        }
    }
}
