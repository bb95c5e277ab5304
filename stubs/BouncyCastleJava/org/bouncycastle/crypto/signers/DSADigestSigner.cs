// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.signers
{
    /// <summary>Hashes the message with the digest, then signs the hash with the DSA (signature in DER form).</summary>
    public class DSADigestSigner : java.lang.Object, Signer
    {
        private readonly Org.BouncyCastle.Crypto.Signers.DsaDigestSigner bc;

        public DSADigestSigner(DSA dsa, Digest digest)
        {
            bc = new Org.BouncyCastle.Crypto.Signers.DsaDigestSigner(dsa.toBc(), digest.toBc());
        }

        public void init(bool forSigning, CipherParameters param) => bc.Init(forSigning, param.toBc());

        public void update(byte b) => bc.Update(b);

        public void update(byte[] input, int inOff, int len) => bc.BlockUpdate(input, inOff, len);

        public byte[] generateSignature() => bc.GenerateSignature();

        public bool verifySignature(byte[] signature) => bc.VerifySignature(signature);

        public void reset() => bc.Reset();
    }
}
