// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.generators
{
    public class ECKeyPairGenerator : java.lang.Object
    {
        private readonly Org.BouncyCastle.Crypto.Generators.ECKeyPairGenerator bc = new Org.BouncyCastle.Crypto.Generators.ECKeyPairGenerator();

        public ECKeyPairGenerator()
        {
        }

        /// <summary>Keys come from BouncyCastle's own SecureRandom; the java SecureRandom given only says that randomness is wanted.</summary>
        public void init(KeyGenerationParameters param)
        {
            @params.ECKeyGenerationParameters ec = (@params.ECKeyGenerationParameters)param;
            bc.Init(new Org.BouncyCastle.Crypto.Parameters.ECKeyGenerationParameters(ec.getDomainParameters().Bc, new Org.BouncyCastle.Security.SecureRandom()));
        }

        public AsymmetricCipherKeyPair generateKeyPair()
        {
            Org.BouncyCastle.Crypto.AsymmetricCipherKeyPair pair = bc.GenerateKeyPair();
            return new AsymmetricCipherKeyPair(
                new @params.ECPublicKeyParameters((Org.BouncyCastle.Crypto.Parameters.ECPublicKeyParameters)pair.Public),
                new @params.ECPrivateKeyParameters((Org.BouncyCastle.Crypto.Parameters.ECPrivateKeyParameters)pair.Private));
        }
    }
}
