// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.signers
{
    public class ECDSASigner : java.lang.Object, DSA
    {
        private readonly Org.BouncyCastle.Crypto.Signers.ECDsaSigner bc = new Org.BouncyCastle.Crypto.Signers.ECDsaSigner();

        public ECDSASigner()
        {
        }

        public Org.BouncyCastle.Crypto.IDsa toBc() => bc;
    }
}
