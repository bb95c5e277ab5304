// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto
{
    public interface DSA
    {
        Org.BouncyCastle.Crypto.IDsa toBc();
    }
}
