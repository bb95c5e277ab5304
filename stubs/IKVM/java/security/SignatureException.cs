// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.SignatureException.
namespace java.security
{
    public class SignatureException : java.security.GeneralSecurityException
    {
        public SignatureException()
        {
        }

        public SignatureException(string message) : base(message)
        {
        }
    }
}
