// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.@params
{
    public class ECKeyGenerationParameters : KeyGenerationParameters
    {
        private readonly ECDomainParameters domainParams;

        public ECKeyGenerationParameters(ECDomainParameters domainParams, java.security.SecureRandom random)
            : base(random, domainParams.getN().bitLength())
        {
            this.domainParams = domainParams;
        }

        public ECDomainParameters getDomainParameters() => domainParams;
    }
}
