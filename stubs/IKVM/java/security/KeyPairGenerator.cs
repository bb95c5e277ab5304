// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.KeyPairGenerator for "RSA" (new keys from System.Security.Cryptography).
namespace java.security
{
    public class KeyPairGenerator : java.lang.Object
    {
        private int keySize = 2048;

        private KeyPairGenerator()
        {
        }

        public static KeyPairGenerator getInstance(string algorithm)
        {
            if (!string.Equals(algorithm, "RSA", global::System.StringComparison.OrdinalIgnoreCase))
            {
                throw new NoSuchAlgorithmException(algorithm + " KeyPairGenerator not available");
            }
            return new KeyPairGenerator();
        }

        public void initialize(int keysize) => keySize = keysize;

        public KeyPair genKeyPair() => generateKeyPair();

        public KeyPair generateKeyPair()
        {
            using (global::System.Security.Cryptography.RSACryptoServiceProvider rsa = new global::System.Security.Cryptography.RSACryptoServiceProvider(keySize))
            {
                rsa.PersistKeyInCsp = false;
                global::System.Security.Cryptography.RSAParameters p = rsa.ExportParameters(true);
                global::System.Security.Cryptography.RSAParameters pub = new global::System.Security.Cryptography.RSAParameters { Modulus = p.Modulus, Exponent = p.Exponent };
                return new KeyPair(new KeyFactory.RsaKey(pub, false), new KeyFactory.RsaKey(p, true));
            }
        }
    }
}
