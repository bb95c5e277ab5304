// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    public class AlertDescription : java.lang.Object
    {
        public const short close_notify = 0;
        public const short bad_certificate = 42;
        public const short access_denied = 49;
        public const short decrypt_error = 51;
        public const short internal_error = 80;
    }
}
