// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto
{
    public interface Digest
    {
        Org.BouncyCastle.Crypto.IDigest toBc();

        string getAlgorithmName();

        int getDigestSize();
    }
}
