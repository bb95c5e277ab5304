// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.@params
{
    public abstract class AsymmetricKeyParameter : java.lang.Object, CipherParameters
    {
        private readonly bool privateKey;

        protected AsymmetricKeyParameter(bool privateKey)
        {
            this.privateKey = privateKey;
        }

        public bool isPrivate() => privateKey;

        public abstract Org.BouncyCastle.Crypto.ICipherParameters toBc();
    }
}
