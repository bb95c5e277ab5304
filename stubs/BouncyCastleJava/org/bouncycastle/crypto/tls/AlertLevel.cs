// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    public class AlertLevel : java.lang.Object
    {
        public const short warning = 1;
        public const short fatal = 2;
    }
}
