// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto
{
    public class AsymmetricCipherKeyPair : java.lang.Object
    {
        private readonly @params.AsymmetricKeyParameter publicParam;
        private readonly @params.AsymmetricKeyParameter privateParam;

        public AsymmetricCipherKeyPair(@params.AsymmetricKeyParameter publicParam, @params.AsymmetricKeyParameter privateParam)
        {
            this.publicParam = publicParam;
            this.privateParam = privateParam;
        }

        public @params.AsymmetricKeyParameter getPublic() => publicParam;

        public @params.AsymmetricKeyParameter getPrivate() => privateParam;
    }
}
