// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    public class SignatureAndHashAlgorithm : java.lang.Object
    {
        private readonly short hash;
        private readonly short signature;

        public SignatureAndHashAlgorithm(short hash, short signature)
        {
            this.hash = hash;
            this.signature = signature;
        }

        public virtual short getHash() => hash;

        public virtual short getSignature() => signature;

        internal Org.BouncyCastle.Tls.SignatureAndHashAlgorithm ToBc() => Org.BouncyCastle.Tls.SignatureAndHashAlgorithm.GetInstance(hash, signature);

        internal static SignatureAndHashAlgorithm From(Org.BouncyCastle.Tls.SignatureAndHashAlgorithm bc) => new SignatureAndHashAlgorithm(bc.Hash, bc.Signature);

        public override bool Equals(object obj) => obj is SignatureAndHashAlgorithm a && a.hash == hash && a.signature == signature;

        public override int GetHashCode() => (hash << 8) | signature;
    }
}
