// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto
{
    public interface Signer
    {
        void init(bool forSigning, CipherParameters param);

        void update(byte b);

        void update(byte[] input, int inOff, int len);

        byte[] generateSignature();

        bool verifySignature(byte[] signature);

        void reset();
    }
}
