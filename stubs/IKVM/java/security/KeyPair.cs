// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.KeyPair.
namespace java.security
{
    public sealed class KeyPair : java.lang.Object
    {
        private readonly PublicKey publicKey;
        private readonly PrivateKey privateKey;

        public KeyPair(PublicKey publicKey, PrivateKey privateKey)
        {
            this.publicKey = publicKey;
            this.privateKey = privateKey;
        }

        public PublicKey getPublic() => publicKey;

        public PrivateKey getPrivate() => privateKey;
    }
}
