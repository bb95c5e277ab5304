// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.InvalidKeyException.
namespace java.security
{
    public class InvalidKeyException : java.security.GeneralSecurityException
    {
        public InvalidKeyException()
        {
        }

        public InvalidKeyException(string message) : base(message)
        {
        }
    }
}
