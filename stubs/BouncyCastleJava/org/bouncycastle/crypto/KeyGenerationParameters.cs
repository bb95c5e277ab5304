// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto
{
    public class KeyGenerationParameters : java.lang.Object
    {
        private readonly java.security.SecureRandom random;
        private readonly int strength;

        public KeyGenerationParameters(java.security.SecureRandom random, int strength)
        {
            this.random = random;
            this.strength = strength;
        }

        public java.security.SecureRandom getRandom() => random;

        public int getStrength() => strength;
    }
}
