// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.KeyFactory for "RSA": turns RSA key specs
// into keys and back. The keys hold System.Security.Cryptography.RSAParameters, which Signature and javax.crypto.Cipher use.
namespace java.security
{
    public class KeyFactory : java.lang.Object
    {
        private KeyFactory()
        {
        }

        public static KeyFactory getInstance(string algorithm)
        {
            if (!string.Equals(algorithm, "RSA", global::System.StringComparison.OrdinalIgnoreCase))
            {
                throw new NoSuchAlgorithmException(algorithm + " KeyFactory not available");
            }
            return new KeyFactory();
        }

        public string getAlgorithm() => "RSA";

        public PublicKey generatePublic(spec.KeySpec keySpec)
        {
            if (!(keySpec is spec.RSAPublicKeySpec s))
            {
                throw new spec.InvalidKeySpecException("Only RSAPublicKeySpec is supported");
            }
            return new RsaKey(new global::System.Security.Cryptography.RSAParameters { Modulus = Unsigned(s.getModulus()), Exponent = Unsigned(s.getPublicExponent()) }, false);
        }

        public PrivateKey generatePrivate(spec.KeySpec keySpec)
        {
            if (!(keySpec is spec.RSAPrivateCrtKeySpec s))
            {
                throw new spec.InvalidKeySpecException("Only RSAPrivateCrtKeySpec is supported");
            }
            byte[] modulus = Unsigned(s.getModulus());
            int half = (modulus.Length + 1) / 2;
            return new RsaKey(new global::System.Security.Cryptography.RSAParameters
            {
                Modulus = modulus,
                Exponent = Unsigned(s.getPublicExponent()),
                D = Unsigned(s.getPrivateExponent(), modulus.Length),
                P = Unsigned(s.getPrimeP(), half),
                Q = Unsigned(s.getPrimeQ(), half),
                DP = Unsigned(s.getPrimeExponentP(), half),
                DQ = Unsigned(s.getPrimeExponentQ(), half),
                InverseQ = Unsigned(s.getCrtCoefficient(), half),
            }, true);
        }

        public spec.KeySpec getKeySpec(Key key, java.lang.Class keySpec)
        {
            RsaKey k = key as RsaKey;
            if (k == null)
            {
                throw new spec.InvalidKeySpecException("Not an RSA key");
            }
            global::System.Security.Cryptography.RSAParameters p = k.Parameters;
            if (keySpec.getType() == typeof(spec.RSAPublicKeySpec))
            {
                return new spec.RSAPublicKeySpec(Big(p.Modulus), Big(p.Exponent));
            }
            if (keySpec.getType() == typeof(spec.RSAPrivateCrtKeySpec) && k.IsPrivate)
            {
                return new spec.RSAPrivateCrtKeySpec(Big(p.Modulus), Big(p.Exponent), Big(p.D), Big(p.P), Big(p.Q), Big(p.DP), Big(p.DQ), Big(p.InverseQ));
            }
            throw new spec.InvalidKeySpecException("Inappropriate key specification");
        }

        internal static java.math.BigInteger Big(byte[] unsigned) => new java.math.BigInteger(1, unsigned);

        internal static byte[] Unsigned(java.math.BigInteger value, int length = 0)
        {
            byte[] bytes = value.toByteArray();
            int start = bytes.Length > 1 && bytes[0] == 0 ? 1 : 0;
            int count = bytes.Length - start;
            byte[] result = new byte[global::System.Math.Max(count, length)];
            global::System.Array.Copy(bytes, start, result, result.Length - count, count);
            return result;
        }

        /// <summary>An RSA public or private key.</summary>
        internal sealed class RsaKey : java.lang.Object, PublicKey, PrivateKey
        {
            internal readonly global::System.Security.Cryptography.RSAParameters Parameters;
            internal readonly bool IsPrivate;

            internal RsaKey(global::System.Security.Cryptography.RSAParameters parameters, bool isPrivate)
            {
                Parameters = parameters;
                IsPrivate = isPrivate;
            }

            internal global::System.Security.Cryptography.RSACryptoServiceProvider Create()
            {
                global::System.Security.Cryptography.RSACryptoServiceProvider rsa = new global::System.Security.Cryptography.RSACryptoServiceProvider();
                rsa.ImportParameters(Parameters);
                return rsa;
            }

            public string getAlgorithm() => "RSA";

            public string getFormat() => null;

            public byte[] getEncoded() => null;
        }
    }
}
