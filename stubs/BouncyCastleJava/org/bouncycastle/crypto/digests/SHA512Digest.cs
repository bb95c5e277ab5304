// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.digests
{
    public class SHA512Digest : java.lang.Object, Digest
    {
        private readonly Org.BouncyCastle.Crypto.Digests.Sha512Digest bc = new Org.BouncyCastle.Crypto.Digests.Sha512Digest();

        public SHA512Digest()
        {
        }

        public Org.BouncyCastle.Crypto.IDigest toBc() => bc;

        public string getAlgorithmName() => bc.AlgorithmName;

        public int getDigestSize() => bc.GetDigestSize();

        public void update(byte[] input, int inOff, int len) => bc.BlockUpdate(input, inOff, len);

        public int doFinal(byte[] output, int outOff) => bc.DoFinal(output, outOff);

        public void reset() => bc.Reset();
    }
}
